using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace CytaZo.Barracuda {
	[ServiceContract]
	public interface IBarracudaWcfService {
		[OperationContract]
		List<Track> GetTracks( String playlist );
	}

	public class BarracudaWcfService : IBarracudaWcfService {
		/// <summary>
		/// The tracks of the loaded playlist of that name, or none when no playlist has it.
		/// </summary>
		public List<Track> GetTracks( String playlist )
		{
			Playlist found = Library.playlists.Find( p => p.name == playlist );

			return found == null ? new List<Track>() : found.tracks;
		}
	}
}
