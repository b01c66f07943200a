/*
 * Checks that firmware versions compare part by part as numbers, and that CheckLimit clears the
 * shared flag for text that is not a number.
 */
using System;
using Xunit;

using Valmebex.Logger.PrimeProbe2;

namespace Valmebex.Logger.PrimeMag.UI.Tests
{
    public class ModelTests
    {
        [Fact]
        public void VersionIsComparedAsNumbers()
        {
            // A plain string compare would rank "3.9" above "3.10".
            Assert.False(new PrimeProbe2Logger("3.9").IsVersion3_10orGreater());
            Assert.True(new PrimeProbe2Logger("3.10").IsVersion3_10orGreater());
            Assert.True(new PrimeProbe2Logger("4.0").IsVersion3_10orGreater());
        }

        [Fact]
        public void CheckLimitRefusesText()
        {
            bool ok = true;

            Assert.NotEqual("", new Limit(0.5, 1.5).CheckLimit("abc", ref ok));
            Assert.False(ok);
        }
    }
}
