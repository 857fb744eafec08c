using System.Linq;
using Xunit;
namespace A.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Opens()
        {
            A form = Desk.Open();
            Assert.Contains("ltc_btc", Desk.Run(() => Desk.Get<System.Windows.Forms.ComboBox>(form, "ea").Items.Cast<object>().Select(o => o.ToString()).ToList()));
            Desk.Close(form);
        }
    }
}
