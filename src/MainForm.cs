using System;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    /// <summary>
    /// Holds the site and plan inputs that SequenceChromosome.Generate reads, the grid of targets
    /// and the status lines.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            _StartTimeInput.Value = DateTime.UtcNow;
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
        }
    }
}
