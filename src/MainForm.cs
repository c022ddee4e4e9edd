using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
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

        private void GenerateButton_Click(object sender, EventArgs e)
        {
        }

        private void AppendStatus(string message)
        {
            _StatusText.AppendText(message + Environment.NewLine);
        }
    }
}
