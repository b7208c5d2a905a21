using Xunit;

namespace SetupTests
{
    /// <summary>
    /// the number rule that the configuration pages' port checks rest on
    /// </summary>
    public class BrimeNexTests
    {
        [Fact]
        public void NumberRule()
        {
            // The port checks on the configuration pages rest on this rule.
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());

                // A decimal point still counts as a number, but a trailing letter does not.
                Assert.Equal(true, w.Call("BrimeNex", "IsNum", "12.5"));
                Assert.Equal(false, w.Call("BrimeNex", "IsNum", "12a"));
            }
        }
    }
}
