namespace SelbeNia.Classes
{
    /// <summary>
    /// Эта константная статическая переменная значений содержит результаты сетевой проверки в ТЕКСТОВОМ (ОБЪЕКТНОМ)!!! 
    /// виде. Тексты можно будет изменить если делать такие вещи из-под классов на интерфейсах.
    /// </summary>
    public static class NetworkStatus
    {
        /// <summary>
        /// Статус.ОК. Сеть и доступы в порядке.
        /// </summary>
        public static string OK { get { return "Ok"; } }
        /// <summary>
        /// Статус.НеОК. Часть проверки сетевого пути выдала положительный результат. Значит нет доступа к сети или выключен компьютер.
        /// </summary>
        public static string False { get { return "False"; } }
        /// <summary>
        /// Статус.ДоступаНет. Нет доступа к сети.
        /// </summary>
        public static string Unaccessible { get { return "Network path is unaccessible"; } }
        /// <summary>
        /// Статус.ДоступаНетСекьюрити. Нет доступа к целевой папке.
        /// </summary>
        public static string WrongCredential { get { return "Access denied   ?"; } }

    }
}
