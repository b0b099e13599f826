using System;
using System.Collections.Generic;
using System.Xml;	// for XmlDocument

namespace CytaZo.Barracuda {
	/// <summary>
	/// Holds the last loaded library file, so that the window and the service see the same tracks.
	/// </summary>
	public static class Library {

		#region Fields
		private static Dictionary<int, Track> _tracks = new Dictionary<int, Track>();
		private static List<Playlist> _playlists = new List<Playlist>();
		#endregion Fields

		#region Properties
		public static Dictionary<int, Track> tracks
		{
			get { return _tracks; }
		}
		public static List<Playlist> playlists
		{
			get { return _playlists; }
		}
		#endregion Properties

		/// <summary>
		/// Tracks are read first, because each playlist looks its tracks up by id.
		/// </summary>
		public static void Load( String path )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( path );

			_tracks = new Dictionary<int, Track>();
			foreach( XmlNode node in doc.SelectNodes( "/plist/dict/key[.='Tracks']/following-sibling::dict[1]/dict" ) ) {
				Track track = new Track();
				track.Deserialize( node.OuterXml );
				_tracks[track.trackId] = track;
			}

			List<Playlist> playlists = new List<Playlist>();
			foreach( XmlNode node in doc.SelectNodes( "/plist/dict/key[.='Playlists']/following-sibling::array[1]/dict" ) ) {
				Playlist playlist = new Playlist();
				playlist.Deserialize( node.OuterXml );
				playlists.Add( playlist );
			}
			_playlists = playlists;
		}
	}
}
