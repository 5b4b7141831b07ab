using System;
using Xunit;

namespace Tests
{
    public class LicenseTests
    {
        [Fact]
        public void CheckMultiStopsAtTheHiddenStrings()
        {
            var ex = Assert.Throws<TypeInitializationException>(() => new CheckMulti.clCheck("Start"));
            Assert.IsType<NotSupportedException>(ex.InnerException);
            Assert.Throws<TypeInitializationException>(() => license.License.setLicense("KEY"));
        }
    }
}
