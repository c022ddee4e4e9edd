namespace SupernovaPlanGenerator
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._InputsPanel = new System.Windows.Forms.TableLayoutPanel();
            this._LatitudeInput = new System.Windows.Forms.NumericUpDown();
            this._LongitudeInput = new System.Windows.Forms.NumericUpDown();
            this._HemisphereInput = new System.Windows.Forms.ComboBox();
            this._StartTimeInput = new System.Windows.Forms.DateTimePicker();
            this._MinAltInput = new System.Windows.Forms.NumericUpDown();
            this._ExposureInput = new System.Windows.Forms.NumericUpDown();
            this._NumberOfExposuresInput = new System.Windows.Forms.NumericUpDown();
            this._ExposureOverheadInput = new System.Windows.Forms.NumericUpDown();
            this._PauseInput = new System.Windows.Forms.NumericUpDown();
            this._AvailableSlotsInput = new System.Windows.Forms.NumericUpDown();
            this._LoadButton = new System.Windows.Forms.Button();
            this._GenerateButton = new System.Windows.Forms.Button();
            this._NightLabel = new System.Windows.Forms.Label();
            this._TargetsGrid = new System.Windows.Forms.DataGridView();
            this._StatusText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // _InputsPanel
            //
            this._InputsPanel.ColumnCount = 2;
            this._InputsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._InputsPanel.Padding = new System.Windows.Forms.Padding(6);
            this._InputsPanel.Width = 330;
            this.AddInput("Latitude (°)", this._LatitudeInput);
            this.AddInput("Longitude (°)", this._LongitudeInput);
            this.AddInput("Hemisphere", this._HemisphereInput);
            this.AddInput("Start (UTC)", this._StartTimeInput);
            this.AddInput("Min. altitude (°)", this._MinAltInput);
            this.AddInput("Exposure (s)", this._ExposureInput);
            this.AddInput("Number of exposures", this._NumberOfExposuresInput);
            this.AddInput("Exposure overhead (s)", this._ExposureOverheadInput);
            this.AddInput("Pause (s)", this._PauseInput);
            this.AddInput("Available slots", this._AvailableSlotsInput);
            this._InputsPanel.Controls.Add(this._LoadButton);
            this._InputsPanel.Controls.Add(this._GenerateButton);
            this._InputsPanel.Controls.Add(this._NightLabel);
            this._InputsPanel.SetColumnSpan(this._NightLabel, 2);
            //
            // inputs
            //
            this._LatitudeInput.DecimalPlaces = 4;
            this._LatitudeInput.Minimum = -90;
            this._LatitudeInput.Maximum = 90;
            this._LatitudeInput.Value = 51.7695m;
            this._LongitudeInput.DecimalPlaces = 4;
            this._LongitudeInput.Minimum = -180;
            this._LongitudeInput.Maximum = 180;
            this._LongitudeInput.Value = 4.6056m;
            this._HemisphereInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._HemisphereInput.Items.AddRange(new object[] { SupernovaPlanGenerator.Model.Hemisphere.North, SupernovaPlanGenerator.Model.Hemisphere.South });
            this._HemisphereInput.SelectedIndex = 0;
            this._StartTimeInput.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._StartTimeInput.CustomFormat = "yyyy-MM-dd HH:mm";
            this._MinAltInput.Maximum = 90;
            this._MinAltInput.Value = 30;
            this._ExposureInput.Minimum = 1;
            this._ExposureInput.Maximum = 3600;
            this._ExposureInput.Value = 60;
            this._NumberOfExposuresInput.Minimum = 1;
            this._NumberOfExposuresInput.Maximum = 1000;
            this._NumberOfExposuresInput.Value = 10;
            this._ExposureOverheadInput.Maximum = 3600;
            this._ExposureOverheadInput.Value = 120;
            this._PauseInput.Maximum = 36000;
            this._PauseInput.Value = 300;
            this._AvailableSlotsInput.Minimum = 1;
            this._AvailableSlotsInput.Maximum = 500;
            this._AvailableSlotsInput.Value = 20;
            //
            // buttons
            //
            this._LoadButton.Text = "Load";
            this._LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            this._GenerateButton.Text = "Generate";
            this._GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            this._NightLabel.AutoSize = true;
            this._NightLabel.Text = "Night: -";
            //
            // _TargetsGrid
            //
            this._TargetsGrid.AllowUserToAddRows = false;
            this._TargetsGrid.ReadOnly = true;
            this._TargetsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._TargetsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._TargetsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._TargetsGrid.ColumnCount = 8;
            this._TargetsGrid.Columns[0].Name = "Name";
            this._TargetsGrid.Columns[1].Name = "RA";
            this._TargetsGrid.Columns[2].Name = "DEC";
            this._TargetsGrid.Columns[3].Name = "Type";
            this._TargetsGrid.Columns[4].Name = "HostGalaxy";
            this._TargetsGrid.Columns[5].Name = "LatestMag";
            this._TargetsGrid.Columns[6].Name = "MinAlt";
            this._TargetsGrid.Columns[7].Name = "MaxAlt";
            //
            // _StatusText
            //
            this._StatusText.Multiline = true;
            this._StatusText.ReadOnly = true;
            this._StatusText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._StatusText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._StatusText.Height = 200;
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this._TargetsGrid);
            this.Controls.Add(this._StatusText);
            this.Controls.Add(this._InputsPanel);
            this.Text = "Supernova Plan Generator";
            this.ResumeLayout(false);
        }

        private void AddInput(string label, System.Windows.Forms.Control input)
        {
            this._InputsPanel.Controls.Add(new System.Windows.Forms.Label { Text = label, AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left });
            input.Width = 150;
            this._InputsPanel.Controls.Add(input);
        }

        private System.Windows.Forms.TableLayoutPanel _InputsPanel;
        internal System.Windows.Forms.NumericUpDown _LatitudeInput;
        internal System.Windows.Forms.NumericUpDown _LongitudeInput;
        internal System.Windows.Forms.ComboBox _HemisphereInput;
        internal System.Windows.Forms.DateTimePicker _StartTimeInput;
        internal System.Windows.Forms.NumericUpDown _MinAltInput;
        internal System.Windows.Forms.NumericUpDown _ExposureInput;
        internal System.Windows.Forms.NumericUpDown _NumberOfExposuresInput;
        internal System.Windows.Forms.NumericUpDown _ExposureOverheadInput;
        internal System.Windows.Forms.NumericUpDown _PauseInput;
        internal System.Windows.Forms.NumericUpDown _AvailableSlotsInput;
        private System.Windows.Forms.Button _LoadButton;
        private System.Windows.Forms.Button _GenerateButton;
        internal System.Windows.Forms.Label _NightLabel;
        internal System.Windows.Forms.DataGridView _TargetsGrid;
        internal System.Windows.Forms.TextBox _StatusText;
    }
}
