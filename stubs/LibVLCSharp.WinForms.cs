// Stand-in for LibVLCSharp.WinForms (not served on NuGet here; LibVLCSharp itself is), written from
// MainWindow.Add_VLC_Player, with only the member it uses: a WinForms control with a MediaPlayer.
// The real, served LibVLCSharp draws into the control once its MediaPlayer has the control's window
// handle (MediaPlayer.Hwnd = Handle), so that is all this control does.
using System;
using System.Drawing;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    /// <summary>
    /// WinForms control that a LibVLCSharp MediaPlayer draws its video into.
    /// </summary>
    public class VideoView : Control
    {
        private MediaPlayer mediaPlayer;

        /// <summary>A black control.</summary>
        public VideoView()
        {
            BackColor = Color.Black;
        }

        /// <summary>The player that draws into this control; it gets the control's window handle once there is one.</summary>
        public MediaPlayer MediaPlayer
        {
            get
            {
                return mediaPlayer;
            }
            set
            {
                if (ReferenceEquals(mediaPlayer, value))
                {
                    return;
                }
                Detach();
                mediaPlayer = value;
                Attach();
            }
        }

        /// <summary>Gives the player the new window handle.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Attach();
        }

        /// <summary>Takes the window handle back from the player before it goes.</summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Detach();
            base.OnHandleDestroyed(e);
        }

        private void Attach()
        {
            if (mediaPlayer != null && IsHandleCreated)
            {
                mediaPlayer.Hwnd = Handle;
            }
        }

        private void Detach()
        {
            if (mediaPlayer != null && IsHandleCreated)
            {
                mediaPlayer.Hwnd = IntPtr.Zero;
            }
        }
    }
}
