/*
 * Reads a playlist from XML whose root holds alternating key and value nodes, keeping only the
 * value paired with "Name", then gathers tracks by looking up each integer found under array/dict
 * elements in Library.tracks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;	// for XmlDocument

namespace CytaZo.Barracuda {
	public class Playlist {

		#region Fields
		private String _name;
		private List<Track> _tracks = new List<Track>();
		#endregion Fields

		#region Properties
		public String name
		{
			get { return _name; }
		}
		public List<Track> tracks
		{
			get { return _tracks; }
		}
		#endregion Properties	
	
		public void Deserialize( String data )
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( data );

			IEnumerator i = doc.DocumentElement.ChildNodes.GetEnumerator();
			XmlNode node; String key;String value;

			// Consumes two child nodes per pass: the first gives the key text, the second its
			// value.
			while( i.MoveNext() ) {
				node = i.Current as XmlNode;
				key = node.InnerText;

				i.MoveNext();
				node = i.Current as XmlNode;
				value = node.InnerText;

				switch( key ) {
					case "Name":
						_name = value;
						break;
					default:
						break;
				}
			}

			i = doc.DocumentElement.SelectNodes( "//array/dict/integer" ).GetEnumerator();

			int id;
			while( i.MoveNext() ) {
				// A failed parse leaves id as 0, and that 0 is still used as the lookup key.
				Int32.TryParse( ( i.Current as XmlLinkedNode ).InnerText, out id );
				_tracks.Add( Library.tracks[id] );
			}
		}
	}
}
