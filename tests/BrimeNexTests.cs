using Xunit;

namespace SetupTests
{
    /// <summary>
    /// the number, port and IP rules that the configuration pages rest on
    /// </summary>
    public class BrimeNexTests
    {
        [Fact]
        public void NumberPortAndAddressRules()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());

                Assert.Equal(true, w.Call("BrimeNex", "IsNum", "12.5"));
                Assert.Equal(false, w.Call("BrimeNex", "IsNum", "12a"));

                Assert.Equal(true, w.Call("BrimeNex", "CheckInputNum", "1"));
                Assert.Equal(true, w.Call("BrimeNex", "CheckInputNum", "65535"));
                Assert.Equal(false, w.Call("BrimeNex", "CheckInputNum", "0"));
                Assert.Equal(false, w.Call("BrimeNex", "CheckInputNum", "65536"));
                Assert.Equal(false, w.Call("BrimeNex", "CheckInputNum", "080"));

                Assert.Equal(true, w.Call("BrimeNex", "CheckIPAddress", "192.168.1.254"));
                Assert.Equal(false, w.Call("BrimeNex", "CheckIPAddress", "192.168.1.256"));
                Assert.Equal(false, w.Call("BrimeNex", "CheckIPAddress", "1.2.3.4.5"));
                Assert.Equal(true, w.Call("BrimeNex", "CheckIPAddress", "manager-host"));
            }
        }
    }
}
