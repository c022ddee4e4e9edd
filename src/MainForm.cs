using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    /// <summary>
    /// Holds the site and plan inputs that SequenceChromosome.Generate reads, the grid of targets
    /// and the status lines.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The loaded targets that clear MinAlt tonight, as shown in the grid.
        /// </summary>
        private List<SkyObject> _Targets = new List<SkyObject>();

        /// <summary>
        /// Size of the gene pool; with 20 the GA renews one chromosome a cycle.
        /// </summary>
        private const int _PoolSize = 20;

        public MainForm()
        {
            InitializeComponent();
            _StartTimeInput.Value = DateTime.UtcNow;
        }

        private double Latitude
        {
            get { return (double)_LatitudeInput.Value; }
        }

        private double Longitude
        {
            get { return (double)_LongitudeInput.Value; }
        }

        private Hemisphere Hemisphere
        {
            get { return (Hemisphere)_HemisphereInput.SelectedItem; }
        }

        /// <summary>
        /// Seconds of one imaging run, as SequenceChromosome.Generate computes its Interval.
        /// </summary>
        private int ImagingRun
        {
            get { return (int)(_ExposureInput.Value * _NumberOfExposuresInput.Value + _ExposureOverheadInput.Value); }
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            LoadTargets();
        }

        /// <summary>
        /// Downloads the supernova list and fills the grid with the targets that clear MinAlt in
        /// the night of the start time.
        /// </summary>
        internal void LoadTargets()
        {
            DateTime start = _StartTimeInput.Value;
            double minAlt = (double)_MinAltInput.Value;
            _NightLabel.Text = "Night: sunset " + Sun.GetSunset(start, Latitude, Longitude).ToString("yyyy-MM-dd HH:mm")
                + ", sunrise " + Sun.GetSunrise(start, Latitude, Longitude).ToString("yyyy-MM-dd HH:mm");

            List<SkyObject> loaded;
            try
            {
                loaded = Supernova.LoadData();
            }
            catch (Exception exception)
            {
                AppendStatus("Could not load the supernova list: " + exception.GetBaseException().Message);
                return;
            }

            _Targets = new List<SkyObject>();
            _TargetsGrid.Rows.Clear();
            foreach (SkyObject target in loaded)
            {
                target.MinAlt = target.MinAltAtNight(start, ImagingRun, Latitude, Longitude);
                target.MaxAlt = target.MaxAltAtNight(start, ImagingRun, Latitude, Longitude);
                if (target.IsAboveAltAtNight(start, ImagingRun, Latitude, Longitude, minAlt, Hemisphere))
                {
                    _Targets.Add(target);
                    _TargetsGrid.Rows.Add(target.Name, target.RA, target.DEC, target.Type, target.HostGalaxy, target.LatestMag,
                        Math.Round(target.MinAlt, 1), Math.Round(target.MaxAlt, 1));
                }
            }
            _TargetsGrid.ClearSelection();
            AppendStatus("Loaded " + loaded.Count + " targets; " + _Targets.Count + " clear " + minAlt + "° tonight.");
        }

        private async void GenerateButton_Click(object sender, EventArgs e)
        {
            await GeneratePlan();
        }

        /// <summary>
        /// Evolves a plan for the selected targets off the UI thread, showing the GA's status lines
        /// as they come and then the plan.
        /// </summary>
        internal async Task GeneratePlan()
        {
            var sourceData = new SourceData();
            sourceData.SetData("Latitude", Latitude);
            sourceData.SetData("Longitude", Longitude);
            sourceData.SetData("MinAlt", (double)_MinAltInput.Value);
            sourceData.SetData("RefTime", _StartTimeInput.Value);
            sourceData.SetData("Exposure", (int)_ExposureInput.Value);
            sourceData.SetData("NumberOfExposures", (int)_NumberOfExposuresInput.Value);
            sourceData.SetData("ExposureOverhead", (int)_ExposureOverheadInput.Value);
            sourceData.SetData("Pause", (int)_PauseInput.Value);
            sourceData.SetData("AvailableSlots", (int)_AvailableSlotsInput.Value);
            sourceData.SetData("Hemisphere", Hemisphere);
            sourceData.SetData("SelectedRows", _TargetsGrid.SelectedRows.Cast<DataGridViewRow>().ToList());
            sourceData.SetData("SNData", _Targets);

            var pool = new List<SequenceChromosome>();
            while (pool.Count < _PoolSize)
            {
                var chromosome = new SequenceChromosome();
                chromosome.Generate(sourceData, true);
                if (!chromosome.Valid())
                {
                    // The GA's newcomer loop would never end on such data.
                    AppendStatus("The " + _TargetsGrid.SelectedRows.Count + " selected targets cannot be placed in " + _AvailableSlotsInput.Value + " slots.");
                    return;
                }
                pool.Add(chromosome);
            }

            var manager = new GAManager<SequenceChromosome>(pool, sourceData, message => Invoke(new Action(() => AppendStatus(message))))
            {
                TargetScore = pool[0].TargetScore()
            };
            _GenerateButton.Enabled = false;
            SequenceChromosome plan = await Task.Run(() => manager.Cycle());
            _GenerateButton.Enabled = true;
            AppendStatus(plan == null ? "No plan found in which every target is high enough in its slot." : "Plan: " + plan.Display());
        }

        private void AppendStatus(string message)
        {
            _StatusText.AppendText(message + Environment.NewLine);
        }
    }
}
