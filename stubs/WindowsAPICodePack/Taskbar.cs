// Stand-in for the Windows API Code Pack taskbar API. There is no Windows taskbar here: it keeps
// what it is given so that a run or test can read it back, and buttons are clicked with
// PerformClick. Not the real library.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState { NoProgress, Indeterminate, Normal, Error, Paused }

    public class TaskbarManager
    {
        // True: this stand-in supports every member.
        public static bool IsPlatformSupported { get { return true; } }
        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public TaskbarProgressBarState ProgressState { get; private set; }
        public int ProgressValue { get; private set; }
        public int ProgressMaximum { get; private set; }
        public ThumbnailToolBarManager ThumbnailToolBars { get; } = new ThumbnailToolBarManager();
        public TabbedThumbnailManager TabbedThumbnail { get; } = new TabbedThumbnailManager();

        public void SetProgressState(TaskbarProgressBarState state) { ProgressState = state; }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            ProgressValue = currentValue;
            ProgressMaximum = maximumValue;
        }

        public class ThumbnailToolBarManager
        {
            readonly List<ThumbnailToolBarButton> buttons = new List<ThumbnailToolBarButton>();

            public IntPtr WindowHandle { get; private set; }
            public IReadOnlyList<ThumbnailToolBarButton> Buttons { get { return buttons; } }

            public void AddButtons(IntPtr windowHandle, params ThumbnailToolBarButton[] buttons)
            {
                WindowHandle = windowHandle;
                this.buttons.AddRange(buttons);
            }
        }

        public class TabbedThumbnailManager
        {
            public IntPtr WindowHandle { get; private set; }
            public Rectangle? Clip { get; private set; }

            public void SetThumbnailClip(IntPtr windowHandle, Rectangle? clippingRectangle)
            {
                WindowHandle = windowHandle;
                Clip = clippingRectangle;
            }
        }
    }

    public class ThumbnailToolBarButton
    {
        public ThumbnailToolBarButton(Icon icon, string tooltip)
        {
            Icon = icon;
            Tooltip = tooltip;
        }

        public Icon Icon { get; set; }
        public string Tooltip { get; set; }
        public event EventHandler<ThumbnailButtonClickedEventArgs> Click;

        // What a click on the taskbar button would do.
        public void PerformClick() { Click?.Invoke(this, new ThumbnailButtonClickedEventArgs()); }
    }

    public class ThumbnailButtonClickedEventArgs : EventArgs
    {
    }
}
