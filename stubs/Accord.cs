// Stand-in for Accord.Video, Accord.Video.DirectShow, Accord.Controls (VideoSourcePlayer) and
// Accord.Video.FFMPEG (Accord.* is not served on NuGet here). Written from the calls in MainWindow's
// cable video (PlayUsbVideo, GetVideoDevices, Record, snapshots_Click, VideoSource_NewFrame,
// OpenVideoSource, CloseCurrentVideoSource), with only the members they use:
// - one capture device, "AV TO USB", with three capabilities (720x576, 720x480, 640x480), as a
//   composite capture device offers; while started it sends blank frames at its frame rate;
// - the player keeps and paints the last frame; GetCurrentVideoFrame returns a copy of it;
// - the writer does not encode MPEG-4: the opened file gets a plain frame sequence, three Int32
//   (width, height, frame rate) and then, for each frame, an Int32 length and that many PNG bytes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Accord.Video;

namespace Accord.Video
{
    /// <summary>
    /// A source of video frames.
    /// </summary>
    public interface IVideoSource
    {
        /// <summary>Raised for each new frame.</summary>
        event NewFrameEventHandler NewFrame;

        /// <summary>True while the source sends frames.</summary>
        bool IsRunning { get; }

        /// <summary>Starts sending frames.</summary>
        void Start();

        /// <summary>Asks the source to stop, without waiting.</summary>
        void SignalToStop();

        /// <summary>Stops the source and waits until it has stopped.</summary>
        void Stop();
    }

    /// <summary>
    /// Handler of <see cref="IVideoSource.NewFrame"/>.
    /// </summary>
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    /// <summary>
    /// Carries a new frame; the frame belongs to the source and is only valid during the event.
    /// </summary>
    public class NewFrameEventArgs : EventArgs
    {
        /// <summary>Wraps a frame.</summary>
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        /// <summary>The new frame.</summary>
        public Bitmap Frame { get; }
    }
}

namespace Accord.Video.DirectShow
{
    /// <summary>
    /// Device categories.
    /// </summary>
    public static class FilterCategory
    {
        /// <summary>Video input devices (CLSID_VideoInputDeviceCategory).</summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    /// <summary>
    /// Name and moniker of a device.
    /// </summary>
    public class FilterInfo
    {
        internal FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        /// <summary>Device name.</summary>
        public string Name { get; }

        /// <summary>Moniker to open the device with.</summary>
        public string MonikerString { get; }
    }

    /// <summary>
    /// The devices of a category: here, the one "AV TO USB" capture device for video input.
    /// </summary>
    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        /// <summary>Lists the devices of a category.</summary>
        public FilterInfoCollection(Guid category)
            : base(new List<FilterInfo>())
        {
            if (category == FilterCategory.VideoInputDevice)
            {
                Items.Add(new FilterInfo("AV TO USB", "@stand-in:AV TO USB"));
            }
        }
    }

    /// <summary>
    /// A frame size and frame rate that a device offers.
    /// </summary>
    public class VideoCapabilities
    {
        internal VideoCapabilities(Size frameSize, int averageFrameRate)
        {
            FrameSize = frameSize;
            AverageFrameRate = averageFrameRate;
        }

        /// <summary>Frame size in pixels.</summary>
        public Size FrameSize { get; }

        /// <summary>Frames per second.</summary>
        public int AverageFrameRate { get; }
    }

    /// <summary>
    /// The capture device: sends blank frames of the chosen capability's size at its frame rate, on its own thread.
    /// </summary>
    public class VideoCaptureDevice : IVideoSource
    {
        private Thread thread;
        private ManualResetEvent stopEvent;

        /// <summary>Opens the device of a moniker (there is only one).</summary>
        public VideoCaptureDevice(string deviceMoniker)
        {
        }

        /// <summary>Raised for each new frame, on the device's thread.</summary>
        public event NewFrameEventHandler NewFrame;

        /// <summary>What the device offers.</summary>
        public VideoCapabilities[] VideoCapabilities { get; } =
        {
            new VideoCapabilities(new Size(720, 576), 25),
            new VideoCapabilities(new Size(720, 480), 30),
            new VideoCapabilities(new Size(640, 480), 30)
        };

        /// <summary>The capability to use; the first one when null.</summary>
        public VideoCapabilities VideoResolution { get; set; }

        /// <summary>True while the device sends frames.</summary>
        public bool IsRunning => thread != null && thread.IsAlive;

        /// <summary>Starts sending frames.</summary>
        public void Start()
        {
            if (!IsRunning)
            {
                stopEvent = new ManualResetEvent(false);
                thread = new Thread(SendFrames) { IsBackground = true, Name = "AV TO USB" };
                thread.Start(stopEvent);
            }
        }

        /// <summary>Asks the device to stop, without waiting.</summary>
        public void SignalToStop() => stopEvent?.Set();

        /// <summary>Stops the device and waits until it has stopped.</summary>
        public void Stop()
        {
            SignalToStop();
            thread?.Join();
        }

        private void SendFrames(object state)
        {
            ManualResetEvent stop = (ManualResetEvent)state;
            VideoCapabilities capability = VideoResolution ?? VideoCapabilities[0];
            int interval = 1000 / Math.Max(1, capability.AverageFrameRate);
            while (!stop.WaitOne(interval))
            {
                using (Bitmap frame = new Bitmap(capability.FrameSize.Width, capability.FrameSize.Height, PixelFormat.Format24bppRgb))
                {
                    try
                    {
                        NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                    }
                    catch (Exception exc)
                    {
                        Debug.WriteLine("NewFrame handler failed: " + exc.Message);
                    }
                }
            }
        }
    }
}

namespace Accord.Controls
{
    /// <summary>
    /// WinForms control that shows the frames of a video source: keeps and paints the last one.
    /// </summary>
    public class VideoSourcePlayer : Control
    {
        private readonly object frameLock = new object();
        private Bitmap currentFrame;
        private IVideoSource videoSource;

        /// <summary>A black, double-buffered control.</summary>
        public VideoSourcePlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
        }

        /// <summary>The source whose frames are shown.</summary>
        public IVideoSource VideoSource
        {
            get => videoSource;
            set
            {
                if (videoSource != null)
                {
                    videoSource.NewFrame -= VideoSource_NewFrame;
                }
                videoSource = value;
                if (videoSource != null)
                {
                    videoSource.NewFrame += VideoSource_NewFrame;
                }
            }
        }

        /// <summary>True while the source sends frames.</summary>
        public bool IsRunning => videoSource != null && videoSource.IsRunning;

        /// <summary>Starts the source.</summary>
        public void Start() => videoSource?.Start();

        /// <summary>Asks the source to stop, without waiting.</summary>
        public void SignalToStop() => videoSource?.SignalToStop();

        /// <summary>Stops the source and waits until it has stopped.</summary>
        public void Stop() => videoSource?.Stop();

        /// <summary>A copy of the last frame (the caller disposes it), or null before the first frame.</summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (frameLock)
            {
                return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
            }
        }

        /// <summary>Paints the last frame over the whole control.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (frameLock)
            {
                if (currentFrame != null)
                {
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
                }
            }
        }

        private void VideoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (frameLock)
            {
                currentFrame?.Dispose();
                currentFrame = (Bitmap)eventArgs.Frame.Clone();
            }
            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke((MethodInvoker)Invalidate);
                }
            }
            catch (InvalidOperationException)
            {
                // The handle went away meanwhile: nothing to repaint.
            }
        }
    }
}

namespace Accord.Video.FFMPEG
{
    /// <summary>
    /// Codecs (the stand-in writer does not encode; see the file header).
    /// </summary>
    public enum VideoCodec
    {
        /// <summary>MPEG-4 part 2.</summary>
        MPEG4,
    }

    /// <summary>
    /// Writes the frames it is given into the file it opened, as length-prefixed PNG images.
    /// </summary>
    public class VideoFileWriter : IDisposable
    {
        private readonly object sync = new object();
        private BinaryWriter writer;

        /// <summary>Creates the file and writes its header (width, height, frame rate).</summary>
        public void Open(string fileName, int width, int height, int frameRate, VideoCodec codec, int bitRate)
        {
            lock (sync)
            {
                Close();
                writer = new BinaryWriter(File.Create(fileName));
                writer.Write(width);
                writer.Write(height);
                writer.Write(frameRate);
            }
        }

        /// <summary>Appends a frame.</summary>
        public void WriteVideoFrame(Bitmap frame)
        {
            using (MemoryStream png = new MemoryStream())
            {
                frame.Save(png, ImageFormat.Png);
                lock (sync)
                {
                    if (writer == null)
                    {
                        throw new IOException("The video file is not open.");
                    }
                    writer.Write((int)png.Length);
                    png.WriteTo(writer.BaseStream);
                }
            }
        }

        /// <summary>Closes the file.</summary>
        public void Close()
        {
            lock (sync)
            {
                writer?.Dispose();
                writer = null;
            }
        }

        /// <summary>Closes the file.</summary>
        public void Dispose() => Close();
    }
}
