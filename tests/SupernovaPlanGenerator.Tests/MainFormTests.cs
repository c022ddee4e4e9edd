/*
 * UI tests that drive MainForm through its internal controls against a local list server. The
 * four-entry list mixes three northern targets with one far-south target, so loading at a northern
 * site exercises the altitude filter. The generation tests select grid rows and then pump the
 * message loop until the async plan task ends, because the GA's status lines come back to the form
 * through Invoke.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SupernovaPlanGenerator.Tests
{
    public class MainFormTests
    {
        private const string _List = @"[
            {""Name"": ""SN Polar"", ""RA"": ""02:31:49"", ""DEC"": ""+89:15:51"", ""Type"": ""Ia"", ""HostGalaxy"": ""A""},
            {""Name"": ""SN High"", ""RA"": ""09:55:33"", ""DEC"": ""+69:03:55"", ""Type"": ""II"", ""HostGalaxy"": ""B""},
            {""Name"": ""SN Draco"", ""RA"": ""17:30:00"", ""DEC"": ""+80:00:00"", ""Type"": ""Ic"", ""HostGalaxy"": ""C""},
            {""Name"": ""SN South"", ""RA"": ""05:23:34"", ""DEC"": ""-69:45:22"", ""Type"": ""IIn"", ""HostGalaxy"": ""D""}
        ]";

        private static MainForm NewForm()
        {
            var form = new MainForm();
            form._LatitudeInput.Value = 51.77m;
            form._LongitudeInput.Value = 4.6m;
            // An evening start, so the night runs from this day's sunset into the next morning.
            form._StartTimeInput.Value = new DateTime(2026, 12, 13, 20, 0, 0);
            form._MinAltInput.Value = 30;
            return form;
        }

        [Fact]
        public void LoadShowsTheTargetsThatRiseAndTheNight()
        {
            using (new ListServer(_List))
            using (MainForm form = NewForm())
            {
                form.LoadTargets();

                var names = form._TargetsGrid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["Name"].Value);
                // SN South is dropped: from 51.77° N a target at -69.76° peaks at 90 − 51.77 −
                // 69.76 ≈ −31.5°, below the horizon. The rest keep the order of the list.
                Assert.Equal(new[] { "SN Polar", "SN High", "SN Draco" }, names);
                // Row 1 is SN High; LoadTargets stores Math.Round results, which are doubles,
                // hence the cast.
                Assert.InRange((double)form._TargetsGrid.Rows[1].Cells["MinAlt"].Value, 30, 32);
                Assert.InRange((double)form._TargetsGrid.Rows[1].Cells["MaxAlt"].Value, 72, 74);
                Assert.Equal("Night: sunset 2026-12-13 15:31, sunrise 2026-12-14 07:40", form._NightLabel.Text);
            }
        }

        [Fact]
        public void LoadShowsAnErrorWhenTheListCannotBeHad()
        {
            using (MainForm form = NewForm())
            {
                // Created outside a using block so it can be disposed halfway: first the script
                // serves text that is not JSON, then nothing listens at all, and each failure must
                // add the same status line rather than throw.
                var server = new ListServer("not json");
                form.LoadTargets();
                Assert.Contains("Could not load the supernova list", form._StatusText.Text);

                server.Dispose();
                form.LoadTargets();
                Assert.Equal(2, form._StatusText.Lines.Count(line => line.StartsWith("Could not load the supernova list")));
            }
        }
    
        /// <summary>
        /// GeneratePlan awaits a Task.Run whose status lines reach the UI thread through Invoke, so
        /// blocking with Wait alone would deadlock; DoEvents processes those calls until the task
        /// completes, and the final Wait rethrows any exception it ended with.
        /// </summary>
        private static void Generate(MainForm form, params int[] rows)
        {
            form.LoadTargets();
            foreach (int row in rows)
            {
                form._TargetsGrid.Rows[row].Selected = true;
            }
            Task generating = form.GeneratePlan();
            while (!generating.IsCompleted)
            {
                Application.DoEvents();
            }
            generating.Wait();
        }

        [Fact]
        public void GenerateShowsAPlanOfTheSelectedTargets()
        {
            using (new ListServer(_List))
            using (MainForm form = NewForm())
            {
                // Show creates the window handle that Invoke needs.
                form.Show();
                Generate(form, 0, 2);

                // Shows that the GA's progress lines reached the text box.
                Assert.Contains(form._StatusText.Lines, line => line.StartsWith("Cycle 0/500."));
                // Substring(6) strips the "Plan: " prefix; Display joins the slots with a comma
                // and a space, writing P for a pause.
                string plan = form._StatusText.Lines.Single(line => line.StartsWith("Plan: ")).Substring(6);
                var slots = plan.Split(new[] { ", " }, StringSplitOptions.None);
                // 20 is the form's default AvailableSlots: the two selected targets take two slots
                // and pauses fill the other 18.
                Assert.Equal(20, slots.Length);
                Assert.Equal(new[] { "SN Draco", "SN Polar" }, slots.Where(slot => slot != "P").OrderBy(name => name));
            }
        }

        [Fact]
        public void GenerateRefusesMoreTargetsThanTheSlotsHold()
        {
            using (new ListServer(_List))
            using (MainForm form = NewForm())
            {
                form.Show();
                // Three selected targets cannot fit two slots, so GeneratePlan must stop at the
                // first invalid chromosome, before any GA cycle or plan line.
                form._AvailableSlotsInput.Value = 2;
                Generate(form, 0, 1, 2);

                Assert.Contains("The 3 selected targets cannot be placed in 2 slots.", form._StatusText.Text);
                Assert.DoesNotContain(form._StatusText.Lines, line => line.StartsWith("Cycle") || line.StartsWith("Plan"));
            }
        }
    }
}
