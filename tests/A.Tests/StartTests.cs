using System.IO;
using System.Windows.Forms;
using Xunit;

namespace A.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFillsThePairListsAndBringsBackTheSavedPair()
        {
            A form = Desk.Open();
            Assert.Contains(Desk.Shown(), text => text.Contains("yobit.net(да,yes)"));
            Assert.Equal("yobit.net", form.az);
            Assert.Contains("ltc_btc", Desk.Items(form, "ea"));
            Assert.Contains("btc_usd", Desk.Items(form, "eb"));
            Assert.Contains("btc_rur", Desk.Items(form, "dy"));
            Assert.DoesNotContain("btc_usd", Desk.Items(form, "ea"));
            Assert.Equal("btc_usd", form.ae);
            Desk.Choose(form, "ea", "ltc_btc");
            Desk.Close(form);

            Desk.Answer = DialogResult.No;
            try
            {
                form = Desk.Open(fresh: false);
            }
            finally
            {
                Desk.Answer = DialogResult.Yes;
            }
            Assert.Equal("yobit.io", form.az);
            Assert.Contains("ltc_btc", Desk.Items(form, "ea"));
            Assert.Equal("ltc_btc", form.ae);
            Assert.Equal("ltc_btc", Desk.Cell(form, "bd", 0, 2));
            Desk.Close(form);
        }

        [Fact]
        public void ChoosingAPairSetsLabelsHeadersAndTheSavedSetting()
        {
            A form = Desk.Open();
            Desk.Choose(form, "ea", "ltc_btc");
            Desk.Choose(form, "dy", "ltc_rur");
            Assert.Equal(-1, Desk.Run(() => Desk.Get<ComboBox>(form, "ea").SelectedIndex));
            Assert.Equal("ltc_rur", form.ae);
            Assert.Equal("ltc_rur", Desk.Cell(form, "bd", 0, 2));
            Assert.Equal("price ltc", Desk.Text(form, "lblPrice"));
            Assert.Equal("safe rur", Desk.Text(form, "lblSafeSecond"));
            Assert.Equal("safe ltc", Desk.Text(form, "lblSafeFirst"));
            Assert.Equal("limit ltc", Desk.Text(form, "lblSellLimit"));
            Assert.Equal("rur", Desk.Run(() => Desk.Grid(form, "ez").Columns[1].HeaderText));
            Assert.Equal("vol ltc", Desk.Cell(form, "bd", 4, 1));
            Assert.Equal("ltc_rur", File.ReadAllText(Desk.Folder + "/bot_1_pair.txt"));
            Desk.Close(form);
        }

        [Fact]
        public void NotesAreSavedAtClosingAndLoadedAtStart()
        {
            A form = Desk.Open();
            Desk.SetText(form, "bw", "console.log('one');");
            Desk.SetText(form, "dt", "second notes");
            Desk.Close(form);
            form = Desk.Open(fresh: false);
            Assert.Equal("console.log('one');", Desk.Text(form, "bw"));
            Assert.Equal("second notes", Desk.Text(form, "dt"));
            Desk.Close(form);
        }

        [Fact]
        public void TheSecondInstanceKeepsItsOwnSettingsAndNotes()
        {
            A form = Desk.Open();
            Desk.Choose(form, "ea", "ltc_btc");
            Desk.SetText(form, "dt", "first");
            Desk.Close(form);
            form = Desk.Open(fresh: false, argument: "2");
            Assert.Equal("bot 2 ", Desk.Cell(form, "bm", 2, 2));
            Assert.Equal("btc_usd", form.ae);
            Assert.Equal("", Desk.Text(form, "dt"));
            Desk.Choose(form, "ea", "eth_btc");
            Desk.SetText(form, "dt", "second");
            Desk.Close(form);
            form = Desk.Open(fresh: false);
            Assert.Equal("ltc_btc", form.ae);
            Assert.Equal("first", Desk.Text(form, "dt"));
            Desk.Close(form);
        }
    }
}
