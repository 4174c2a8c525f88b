using Autodesk.Revit.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace WeldaVia
{
    /// <summary>
    /// Holds one progress window at a time. Every method swallows its own exceptions, so calls made
    /// before the window is opened do nothing.
    /// </summary>
    public static class ProgressBarControl
    {
        static ProgressBar progressBar = null;
        static Label labProgressBar = null;
        static Label labProgressBarText = null;
        static ProgressbarWindow proBar = null;

        static int RozsahProgressBar = 0;
        static string TextProgressBar = "";

        private delegate void ProgressBarDelegate();

        private static void RozsahProgress()
        {
            try
            {
                // A new range restarts the count, so the label shows 0/N.
                labProgressBar.Content = "0/" + RozsahProgressBar.ToString();
                progressBar.Value = 0;
            }
            catch (Exception)
            {
            }
        }

        private static void RozsahProgressNull()
        {
            try
            {
                // This self-assignment does nothing itself. Invoked synchronously at Background
                // priority, it makes the dispatcher first finish higher-priority work such as
                // rendering, so the window repaints during long work.
                labProgressBar.Content = labProgressBar.Content;
            }
            catch (Exception)
            {
            }
        }

        private static void RozsahProgressPlus()
        {
            try
            {
                labProgressBar.Content = progressBar.Value.ToString() + "/" + RozsahProgressBar.ToString();
            }
            catch (Exception)
            {
            }
        }

        private static void TextProgress()
        {
            try
            {
                labProgressBarText.Content = TextProgressBar;
            }
            catch (Exception)
            {
            }
        }

        private static void TextProgressNull()
        {
            try
            {
                labProgressBarText.Content = labProgressBarText.Content;
            }
            catch (Exception)
            {
            }
        }

        #region ProgesBar

        public static void OtevriProgessBar(UIApplication uiapp)
        {
            try
            {
                proBar = new ProgressbarWindow();
                try
                {
                    // Owning the window by Revit's main window keeps it above the host. If this
                    // fails, the window still opens unowned.
                    new WindowInteropHelper(proBar).Owner = uiapp.MainWindowHandle;
                }
                catch (Exception)
                {
                }

                proBar.Dispatcher?.Invoke(delegate
                {
                    proBar.Show();
                    progressBar = proBar.progressBarPrubeh;
                    labProgressBar = proBar.labelPrubeh;
                    labProgressBarText = proBar.labelText;
                });
            }
            catch (Exception)
            {
            }
        }

        public static void ZavriProgessBar()
        {
            try
            {
                proBar.Close();
                // Cleared so that a second close throws inside the try and is ignored.
                proBar = null;
            }
            catch
            {
            }
        }

        public static void AktualizujPrBar()
        {
            try
            {
                // The range is reapplied on every step, so NastavRozsah may be called before any
                // step. WPF clamps Value to Maximum, so with a range of 5 a sixth step still shows
                // 5/5.
                progressBar.IsIndeterminate = false;
                progressBar.Maximum = RozsahProgressBar;
                progressBar.Minimum = 0;
                // Set directly rather than through the dispatcher, so callers must be on the
                // window's thread.
                progressBar.Value += 1;
                labProgressBar.Dispatcher?.Invoke(new ProgressBarDelegate(RozsahProgressPlus), DispatcherPriority.Background);
                AktualizujPrBarPrazdna();
            }
            catch (Exception)
            {
            }
        }

        private static void AktualizujPrBarPrazdna()
        {
            try
            {
                labProgressBar.Dispatcher.Invoke(new ProgressBarDelegate(RozsahProgressNull), DispatcherPriority.Background);
                labProgressBarText.Dispatcher.Invoke(new ProgressBarDelegate(TextProgressNull), DispatcherPriority.Background);
            }
            catch (Exception)
            {
            }
        }

        public static void NastavText(string text)
        {
            try
            {
                TextProgressBar = text;

                labProgressBar.Dispatcher.Invoke(new ProgressBarDelegate(TextProgress), DispatcherPriority.Background);
                AktualizujPrBarPrazdna();
            }
            catch (Exception)
            {
            }
        }

        public static void NastavRozsah(int rozsah)
        {
            try
            {
                RozsahProgressBar = rozsah;
                labProgressBar.Dispatcher.Invoke(new ProgressBarDelegate(RozsahProgress), DispatcherPriority.Background);
                AktualizujPrBarPrazdna();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
