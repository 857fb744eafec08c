/*
 * These tests check start-up and per-instance settings: the exchange domain prompt, the pair lists
 * split by quote currency, the saved pair, the labels that follow a pair, and the script and notes
 * kept between runs. Each test opens the form through Desk, closes it, and opens it again with
 * fresh: false, so the second form reads what the first one saved in Desk.Folder. Instance 2,
 * chosen with the "2" argument, keeps its own pair and notes apart from instance 1.
 */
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
            MainForm form = Desk.Open();
            // The start-up question names yobit.net. With the default answer Yes, the form uses
            // that domain.
            Assert.Contains(Desk.Shown(), text => text.Contains("yobit.net(да,yes)"));
            Assert.Equal("yobit.net", form.exchangeDomain);
            Assert.Contains("ltc_btc", Desk.Items(form, "cmbBtcPairs"));
            Assert.Contains("btc_usd", Desk.Items(form, "cmbUsdPairs"));
            Assert.Contains("btc_rur", Desk.Items(form, "cmbRurPairs"));
            // Each list holds only the pairs for its own quote currency, so btc_usd is in the USD
            // list and not in the BTC list. Before any choice is saved, the current pair is
            // btc_usd.
            Assert.DoesNotContain("btc_usd", Desk.Items(form, "cmbBtcPairs"));
            Assert.Equal("btc_usd", form.currentPair);
            Desk.Choose(form, "cmbBtcPairs", "ltc_btc");
            Desk.Close(form);

            // Answering No to the domain question switches the form to yobit.io. The answer is set
            // back to Yes in finally so later tests get the default.
            Desk.Answer = DialogResult.No;
            try
            {
                form = Desk.Open(fresh: false);
            }
            finally
            {
                Desk.Answer = DialogResult.Yes;
            }
            Assert.Equal("yobit.io", form.exchangeDomain);
            Assert.Contains("ltc_btc", Desk.Items(form, "cmbBtcPairs"));
            Assert.Equal("ltc_btc", form.currentPair);
            // The pair chosen in the last run comes back as the current pair and fills the first
            // row of the market grid.
            Assert.Equal("ltc_btc", Desk.Cell(form, "gridMarket", 0, 2));
            Desk.Close(form);
        }

        [Fact]
        public void ChoosingAPairSetsLabelsHeadersAndTheSavedSetting()
        {
            MainForm form = Desk.Open();
            Desk.Choose(form, "cmbBtcPairs", "ltc_btc");
            Desk.Choose(form, "cmbRurPairs", "ltc_rur");
            // Choosing from the RUR list clears the selection in the BTC list, so only one list
            // shows a pair at a time.
            Assert.Equal(-1, Desk.Run(() => Desk.Get<ComboBox>(form, "cmbBtcPairs").SelectedIndex));
            Assert.Equal("ltc_rur", form.currentPair);
            Assert.Equal("ltc_rur", Desk.Cell(form, "gridMarket", 0, 2));
            // The labels and headers take the two halves of the pair: ltc_rur gives "ltc" for
            // price, safe-first, limit and volume, and "rur" for safe-second and the summary
            // column.
            Assert.Equal("price ltc", Desk.Text(form, "lblPrice"));
            Assert.Equal("safe rur", Desk.Text(form, "lblSafeSecond"));
            Assert.Equal("safe ltc", Desk.Text(form, "lblSafeFirst"));
            Assert.Equal("limit ltc", Desk.Text(form, "lblSellLimit"));
            Assert.Equal("rur", Desk.Run(() => Desk.Grid(form, "gridSummary").Columns[1].HeaderText));
            Assert.Equal("vol ltc", Desk.Cell(form, "gridMarket", 4, 1));
            // The pair is written to bot_1_pair.txt, instance 1's own settings file, as soon as it
            // is chosen.
            Assert.Equal("ltc_rur", File.ReadAllText(Desk.Folder + "/bot_1_pair.txt"));
            Desk.Close(form);
        }

        [Fact]
        public void NotesAreSavedAtClosingAndLoadedAtStart()
        {
            MainForm form = Desk.Open();
            Desk.SetText(form, "txtScript", "console.log('one');");
            Desk.SetText(form, "txtNotes", "second notes");
            Desk.Close(form);
            form = Desk.Open(fresh: false);
            Assert.Equal("console.log('one');", Desk.Text(form, "txtScript"));
            Assert.Equal("second notes", Desk.Text(form, "txtNotes"));
            Desk.Close(form);
        }

        [Fact]
        public void TheSecondInstanceKeepsItsOwnSettingsAndNotes()
        {
            MainForm form = Desk.Open();
            Desk.Choose(form, "cmbBtcPairs", "ltc_btc");
            Desk.SetText(form, "txtNotes", "first");
            Desk.Close(form);
            form = Desk.Open(fresh: false, argument: "2");
            // Instance 2 shows "bot 2 ", including the trailing space. It starts on the default
            // pair with empty notes, because instance 1's files are not read.
            Assert.Equal("bot 2 ", Desk.Cell(form, "gridKeys", 2, 2));
            Assert.Equal("btc_usd", form.currentPair);
            Assert.Equal("", Desk.Text(form, "txtNotes"));
            Desk.Choose(form, "cmbBtcPairs", "eth_btc");
            Desk.SetText(form, "txtNotes", "second");
            Desk.Close(form);
            // Reopening without an argument loads instance 1 again, and its pair and notes are
            // unchanged by what instance 2 saved.
            form = Desk.Open(fresh: false);
            Assert.Equal("ltc_btc", form.currentPair);
            Assert.Equal("first", Desk.Text(form, "txtNotes"));
            Desk.Close(form);
        }
    }
}
