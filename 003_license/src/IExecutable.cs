/// <summary>
/// Defines one parameterless operation that implementers carry out through Execute, returning
/// nothing.
/// </summary>
internal interface IExecutable
{
    void Execute();
}
