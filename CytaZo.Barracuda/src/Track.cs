/*
 * Holds one track's metadata and fills it from XML whose root lists alternating key and value
 * nodes, which Deserialize reads two at a time. Text values are percent-unescaped, numbers and
 * dates are parsed with TryParse, and keys without a matching case are ignored. Seven properties
 * carry [DataMember], so only they take part in data contract serialization. NonUriLocation and
 * ToString derive a path and a display name from the stored location.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;	// for XmlDocument
using System.Runtime.Serialization;	// for [DataContract]

namespace CytaZo.Barracuda {
	[DataContract]
	public class Track {

		#region Fields
		private int			_trackId;
		private String		_name;
		private String		_artist;
		private String		_genre;
		private String		_album;
		private String		_kind;
		private int			_size;
		private int			_totalTime;
		private int			_trackNumber;
		private DateTime	_dateModified;
		private DateTime	_dateAdded;
		private int			_bitRate;
		private int			_sampleRate;
		private String		_persistentId;
		private String		_trackType;
		private String		_location;
		#endregion Fields

		#region Properties
		[DataMember]
		public int trackId
		{
			get { return _trackId; }
			set { _trackId = value; }
		}
		[DataMember]
		public String name
		{
			get { return _name; }
			set { _name = value; }
		}
		[DataMember]
		public String artist
		{
			get { return _artist; }
			set { _artist = value; }
		}
		[DataMember]
		public String genre
		{
			get { return _genre; }
			set { _genre = value; }
		}
		[DataMember]
		public String album
		{
			get { return _album; }
			set { _album = value; }
		}
		[DataMember]
		public String kind
		{
			get { return _kind; }
			set { _kind = value; }
		}
		[DataMember]
		public int size
		{
			get { return _size; }
			set { _size = value; }
		}
		/// <summary>
		/// From here on the properties lack [DataMember], so a contract-serialized track does not
		/// carry them.
		/// </summary>
		public int totalTime
		{
			get { return _totalTime; }
			set { _totalTime = value; }
		}
		public int trackNumber
		{
			get { return _trackNumber; }
			set { _trackNumber = value; }
		}
		public DateTime dateModified
		{
			get { return _dateModified; }
			set { _dateModified = value; }
		}
		public DateTime dateAdded
		{
			get { return _dateAdded; }
			set { _dateAdded = value; }
		}
		public int bitRate
		{
			get { return _bitRate; }
			set { _bitRate = value; }
		}
		public int sampleRate
		{
			get { return _sampleRate; }
			set { _sampleRate = value; }
		}
		public String persistentId
		{
			get { return _persistentId; }
			set { _persistentId = value; }
		}
		public String trackType
		{
			get { return _trackType; }
			set { _trackType = value; }
		}
		public String location
		{
			get { return _location; }
			set { _location = value; }
		}
		#endregion Properties

		public Track() { }
		
		public void Deserialize( String data )
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( data );

			IEnumerator i = doc.DocumentElement.ChildNodes.GetEnumerator();
			XmlNode node; String key; String value;

			// Each pass reads a key node, then advances once more for its value node; a key with
			// no matching case is skipped.
			while( i.MoveNext() ) {
				node = i.Current as XmlNode;
				key = node.InnerText;

				i.MoveNext();
				node = i.Current as XmlNode;
				value = node.InnerText;

				switch( key ) {
					case "Track ID":
						// On a failed parse TryParse writes 0 into the field, overwriting any
						// earlier value; the same holds for every integer case below.
						Int32.TryParse( value, out _trackId );
						break;
					case "Name":
						// Escape sequences are decoded, so "Song%20One" is stored as "Song One".
						_name = Uri.UnescapeDataString( value );
						break;
					case "Genre":
						_genre = Uri.UnescapeDataString( value );
						break;
					case "Artist":
						_artist = Uri.UnescapeDataString( value );
						break;
					case "Album":
						_album = Uri.UnescapeDataString( value );
						break;
					case "Kind":
						_kind = Uri.UnescapeDataString( value );
						break;
					case "Size":
						Int32.TryParse( value, out _size );
						break;
					case "Total Time":
						Int32.TryParse( value, out _totalTime );
						break;
					case "Track Number":
						Int32.TryParse( value, out _trackNumber );
						break;
					case "Date Modified":
						// A failed date parse sets the field to DateTime.MinValue.
						DateTime.TryParse( value, out _dateModified );
						break;
					case "Date Added":
						DateTime.TryParse( value, out _dateAdded );
						break;
					case "Bit Rate":
						Int32.TryParse( value, out _bitRate );
						break;
					case "Sample Rate":
						Int32.TryParse( value, out _sampleRate );
						break;
					case "Persistent ID":
						// Unlike the other text fields, this value is kept as read, without
						// unescaping.
						_persistentId = value;
						break;
					case "Track Type":
						_trackType = Uri.UnescapeDataString( value );
						break;
					case "Location":
						// Stored decoded, so NonUriLocation and ToString work on unescaped text.
						_location = Uri.UnescapeDataString( value );
						break;
				}
			}
		}

		public String NonUriLocation
		{
			get {
				return this.location.Replace( "file://localhost/", String.Empty );
			}
		}
		public override string ToString()
		{
			return Path.GetFileNameWithoutExtension( this._location );
		}
	}
}
