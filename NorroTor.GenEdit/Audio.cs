using System;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace NorroTor.Utilities
{
	/// <summary>
	/// Plays wave sounds for a window with System.Media.SoundPlayer. Where no sound can be played
	/// (no sound device, say) nothing is played and the window carries on.
	/// </summary>
	public sealed class Audio
	{
		private Audio() {}

		private static Form Owner_ = null;
		private static SoundPlayer Player_ = null;

		/// <summary>
		/// The window the sounds belong to; a sound still playing stops when it closes.
		/// </summary>
		public static void SetOwner(Form Owner)
		{
			if (Owner == Owner_)
				return;
			Owner_ = Owner;
			Owner.Closed += new EventHandler(Owner_Closed);
		}

		/// <summary>
		/// Plays the wave in Wave, in the background when Async is true, else to its end.
		/// </summary>
		public static void PlayWave(Stream Wave, bool Async)
		{
			if (Wave == null || !HasSoundDevice)
				return;
			try
			{
				Player_ = new SoundPlayer(Wave);
				if (Async)
					Player_.Play();
				else
					Player_.PlaySync();
			}
			catch (Exception)
			{
				// No sound device or an unreadable wave: the sound is skipped.
			}
		}

		/// <summary>
		/// On Unix, Mono's SoundPlayer plays through ALSA, and with no sound card (no /dev/snd) it
		/// never finishes a sound; there nothing is played.
		/// </summary>
		private static bool HasSoundDevice
		{
			get { return Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd"); }
		}

		private static void Owner_Closed(object sender, EventArgs e)
		{
			if (Player_ != null)
				Player_.Stop();
			Owner_ = null;
		}
	}
}
