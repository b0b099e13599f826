/*
 * xUnit tests that run the Track parser, Library.Load, the service over HTTP and the Main window
 * against a Library.xml in the test base directory. That file is expected to hold the playlists
 * Library and Favourites, where Favourites lists 102 (Rain) and then 101 (Blue Sky).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using CytaZo.Barracuda;
using Xunit;

namespace Barracuda2.Tests
{
    // One class, so that the tests, which share the static Library, run one after another.
    public class BarracudaTests
    {
        private static readonly string LibraryFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library.xml");

        [Fact]
        public void TrackDeserializeDecodesTextAndLocation()
        {
            Track track = new Track();
            track.Deserialize("<dict><key>Track ID</key><integer>7</integer><key>Name</key><string>Blue%20Sky</string>"
                + "<key>Location</key><string>file://localhost/C:/Music/Blue%20Sky.mp3</string></dict>");

            Assert.Equal(7, track.trackId);
            Assert.Equal("Blue Sky", track.name);
            Assert.Equal("C:/Music/Blue Sky.mp3", track.NonUriLocation);
            Assert.Equal("Blue Sky", track.ToString());

            // A plus sign stays a plus and is not read as a space.
            track.Deserialize("<dict><key>Name</key><string>Me+You</string>"
                + "<key>Location</key><string>file://localhost/C:/Music/Me+You.mp3</string></dict>");
            Assert.Equal(new[] { "Me+You", "Me+You", "C:/Music/Me+You.mp3" }, new[] { track.name, track.ToString(), track.NonUriLocation });

            // A non-numeric id ends as 0 rather than throwing, on the same object that was given 7
            // above.
            track.Deserialize("<dict><key>Track ID</key><integer>x</integer></dict>");
            Assert.Equal(0, track.trackId);
        }

        [Fact]
        public void LibraryLoadReplacesPlaylistsWithTracksInFileOrder()
        {
            Library.Load(LibraryFile);
            // Loading twice checks that the playlists are replaced, not appended: a second load
            // still gives two.
            Library.Load(LibraryFile);

            Assert.Equal(new[] { "Library", "Favourites" }, Library.playlists.ConvertAll(p => p.name));
            Assert.Equal(new[] { 101, 102 }, Library.playlists[0].tracks.ConvertAll(t => t.trackId));
            Assert.Equal(new[] { 102, 101 }, Library.playlists[1].tracks.ConvertAll(t => t.trackId));
        }

        [Fact]
        public void ServiceSendsDataMembersOfNamedPlaylistOnly()
        {
            Library.Load(LibraryFile);
            // Fixed port, so the test needs 8733 to be free on this machine.
            Uri address = new Uri("http://localhost:8733/BarracudaService");
            ServiceHost host = new ServiceHost(typeof(BarracudaWcfService), address);
            host.Open();
            try
            {
                IBarracudaWcfService service = new ChannelFactory<IBarracudaWcfService>(
                    new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
                List<Track> tracks = service.GetTracks("Favourites");

                Assert.Equal(new[] { "Rain", "Blue Sky" }, tracks.ConvertAll(t => t.name));
                Assert.Equal(4096, tracks[1].size);
                // The round trip is expected to leave location null while name and size arrive.
                Assert.Null(tracks[1].location);
                // An unknown name gives an empty list, not a fault.
                Assert.Empty(service.GetTracks("Unknown"));
            }
            finally
            {
                // In finally, so a failed assertion still frees the port for the next run.
                host.Close();
            }
        }

        [Fact]
        public void MainListsPlaylistsAndTheTracksOfTheSelectedOne()
        {
            // Set before construction, because the constructor reads it.
            Settings.Default.LibraryPath = LibraryFile;
            using (Main main = new Main())
            {
                main.Show();
                ListBox playlists = (ListBox)main.Controls["playlistsListBox"];
                ListBox tracks = (ListBox)main.Controls["tracksListBox"];

                // GetItemText goes through the "name" DisplayMember.
                Assert.Equal("Favourites", playlists.GetItemText(playlists.Items[1]));
                playlists.SelectedIndex = 1;
                Assert.Equal(new[] { "Rain", "Blue Sky" }, new[] { tracks.Items[0].ToString(), tracks.Items[1].ToString() });
            }

            // No such file exists, so the constructor skips loading.
            Settings.Default.LibraryPath = LibraryFile + ".gone";
            using (Main main = new Main())
                Assert.Empty(((ListBox)main.Controls["playlistsListBox"]).Items);
        }
    }
}
