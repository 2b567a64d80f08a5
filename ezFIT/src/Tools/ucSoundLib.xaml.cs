/*
 * Lets a user pick a listening environment from a tree, play and stop a matching sound clip, set
 * its volume and see a picture for that environment. The play handler and the selection handler
 * both use the selected tree item's header text as their key. Each switch therefore needs the same
 * header strings for a clip and its picture to stay paired. A header that neither switch lists
 * plays nothing and shows the fallback logo image. The volume slider writes straight into the same
 * media player that the play and stop buttons drive.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ezFIT.Tools
{
	/// <summary>
	/// Interaction logic for ucSoundLib.xaml
	/// </summary>
	public partial class ucSoundLib : UserControl
	{
		/// <summary>
		/// Builds the XAML-declared elements (treeSoundLib, player, sliderVolume, imgEnvironment)
		/// that every handler below reads.
		/// </summary>
		public ucSoundLib()
		{
			this.InitializeComponent();
		}

		private void btnPlaySoundClip_Click(object sender, RoutedEventArgs e)
		{
			// The empty string matches no case, so clicking play with nothing selected does
			// nothing.
			string treeSelection = "";

			// get current tree selection item
			if (treeSoundLib.SelectedItem != null)
			{
				// The selected item is cast to TreeViewItem, so tree nodes must be TreeViewItem
				// objects; the header's text is the key matched below.
				treeSelection = ((TreeViewItem)treeSoundLib.SelectedItem).Header.ToString();
			}

			// assign/play sound clip based on tree selection
			switch (treeSelection)
			{
				case "Quiet":
					// Each case sets Source before calling Play, so the new clip replaces whatever
					// was loaded; several headers reuse the same file.
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "Moderate":
					player.Source = new Uri("Sounds\\speech-woman.wav", UriKind.Relative);
					player.Play();
					break;
				case "Loud":
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "Multi Speaker":
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "With Noise":
					player.Source = new Uri("Sounds\\speech-with-noise.wav", UriKind.Relative);
					player.Play();
					break;
				case "Restaurant":
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "Telephone":
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "Music (Classical)":
					player.Source = new Uri("Sounds\\music-classical.wav", UriKind.Relative);
					player.Play();
					break;
				case "Music (Pop)":
					player.Source = new Uri("Sounds\\music-pop.wav", UriKind.Relative);
					player.Play();
					break;
				case "Television":
					player.Source = new Uri("Sounds\\speech-man.wav", UriKind.Relative);
					player.Play();
					break;
				case "Traffic":
					player.Source = new Uri("Sounds\\noise-machinery.wav", UriKind.Relative);
					player.Play();
					break;
				case "Wind":
					player.Source = new Uri("Sounds\\noise-wind.wav", UriKind.Relative);
					player.Play();
					break;
				case "Noise":
					player.Source = new Uri("Sounds\\noise-machinery.wav", UriKind.Relative);
					player.Play();
					break;
			}
		}

		private void btnStopSoundClip_Click(object sender, RoutedEventArgs e)
		{
			// Halts playback of the current Source; a later Play on the same Source starts it
			// again.
			player.Stop();
		}

		private void sliderVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// set player volume only when player exists/created
			if (player != null)
			{
				// MediaElement.Volume takes values from 0 to 1, so the slider's range set in XAML
				// should stay within that span. The null check matters because the slider can
				// raise ValueChanged while the XAML is still loading, before player is assigned.
				player.Volume = sliderVolume.Value;
			}
		}

		private void treeSoundLib_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{

			TreeViewItem item = (TreeViewItem)treeSoundLib.SelectedItem;
			// Uses the same header text as the play handler, so the picture and the clip follow
			// one selection.
			string treeSelection = item.Header.ToString();

			// UriSource must be set between BeginInit and EndInit; the image is only loaded once
			// EndInit runs.
			BitmapImage bmi = new BitmapImage();
			bmi.BeginInit();
			// Every branch of the switch below, default included, assigns UriSource again, so this
			// value is always replaced.
			bmi.UriSource = new Uri(@"/ezFIT;component/images/logos/Welnedor-Logo-Blue-248x76.png", UriKind.RelativeOrAbsolute);

			// assign environment picture based on tree selection
			switch (treeSelection)
			{
				case "Quiet":
					// Pack URIs of the form /ezFIT;component/... refer to resources compiled into
					// the ezFIT assembly.
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_2252632-shhhhh.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Moderate":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_7919903-businesswoman-gesturing.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Loud":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_11553737-loud-sound.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Multi Speaker":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_12479981-business-people-discussing-work-on-laptop-at-a-meeting.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "With Noise":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_9506988-business-networking.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Restaurant":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_11543182-three-friends-having-dinner-together-at-a-mexican-food-restaurant.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Telephone":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_8711184-senior-man-smiling-and-talking-on-telephone.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Music (Classical)":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_10798544-practicing-violin.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Music (Pop)":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_4253761-live-concert.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Television":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_402373-feet-up.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Traffic":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_3309259-traffic-on-multiple-lane-highway-at-twilight-with-motion-blur.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Wind":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_9315930-palm-trees-blowing-in-the-wind.jpg", UriKind.RelativeOrAbsolute);
					break;
				case "Noise":
					bmi.UriSource = new Uri(@"/ezFIT;component/images/environments/ist2_11553737-loud-sound.jpg", UriKind.RelativeOrAbsolute);
					break;
				default:
					// Any header not listed above, such as a grouping node, shows the logo image.
					bmi.UriSource = new Uri(@"/ezFIT;component/images/logos/Welnedor-Logo-Blue-248x76.png", UriKind.RelativeOrAbsolute);
					break;
			}
			// After EndInit the bitmap's properties are frozen for initialization, so UriSource
			// cannot be changed again.
			bmi.EndInit();

			// update environment picture only when changed
			if (imgEnvironment.Source != bmi)
			{
				imgEnvironment.Source = bmi;
			}
		}
	}
}
