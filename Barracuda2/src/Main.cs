/*
 * Shows a library file's playlists in one list and the tracks of the selected playlist in the
 * other. The constructor reloads the path saved in settings, and the Open button saves a newly
 * chosen path before loading it. Both paths fill the lists from the shared static Library.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CytaZo.Barracuda;

namespace Barracuda2
{
    public partial class Main : Form
    {
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.ListBox playlistsListBox;
        private System.Windows.Forms.ListBox tracksListBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        public Main()
        {
            InitializeComponent();

            // A saved path whose file is gone leaves the window empty.
            if (File.Exists(Settings.Default.LibraryPath))
                LoadLibrary(Settings.Default.LibraryPath);
        }

        private void InitializeComponent()
        {
            this.openButton = new System.Windows.Forms.Button();
            this.playlistsListBox = new System.Windows.Forms.ListBox();
            this.tracksListBox = new System.Windows.Forms.ListBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(12, 12);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.TabIndex = 0;
            this.openButton.Text = "Open...";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // playlistsListBox
            // 
            this.playlistsListBox.DisplayMember = "name";
            this.playlistsListBox.Location = new System.Drawing.Point(12, 41);
            this.playlistsListBox.Name = "playlistsListBox";
            this.playlistsListBox.Size = new System.Drawing.Size(180, 407);
            this.playlistsListBox.TabIndex = 1;
            this.playlistsListBox.SelectedIndexChanged += new System.EventHandler(this.playlistsListBox_SelectedIndexChanged);
            // 
            // tracksListBox
            // 
            this.tracksListBox.Location = new System.Drawing.Point(198, 41);
            this.tracksListBox.Name = "tracksListBox";
            this.tracksListBox.Size = new System.Drawing.Size(374, 407);
            this.tracksListBox.TabIndex = 2;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Library XML (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // Main
            // 
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.tracksListBox);
            this.Controls.Add(this.playlistsListBox);
            this.Controls.Add(this.openButton);
            this.Name = "Main";
            this.Text = "Barracuda2";
            this.ResumeLayout(false);
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // Stored before loading, so the new path is kept even if Library.Load then throws.
            Settings.Default.LibraryPath = openFileDialog.FileName;
            LoadLibrary(openFileDialog.FileName);
        }

        private void LoadLibrary(string path)
        {
            Library.Load(path);

            playlistsListBox.Items.Clear();
            // Emptied too, because its tracks came from a playlist of the previous load.
            tracksListBox.Items.Clear();
            playlistsListBox.Items.AddRange(Library.playlists.ToArray());
        }

        private void playlistsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Playlist playlist = (Playlist)playlistsListBox.SelectedItem;

            // Cleared before the null check, so losing the selection leaves the track list empty.
            tracksListBox.Items.Clear();
            if (playlist != null)
                tracksListBox.Items.AddRange(playlist.tracks.ToArray());
        }
    }
}
