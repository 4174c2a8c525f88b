/*
 * Shows a non-modal WPF progress window over Revit and drives it through static state shared by
 * every caller. OtevriProgessBar creates and shows the window and caches its bar and two labels.
 * NastavRozsah then sets the maximum and resets the counter, AktualizujPrBar advances one step per
 * item, NastavText changes the caption, and ZavriProgessBar closes the window. Each update ends
 * with Background-priority dispatcher calls so the window can repaint while the calling thread is
 * busy. Every exception is swallowed, so calls made before the window is opened do nothing.
 */
using Autodesk.Revit.UI;
using System;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace WeldaVia
{
    public static class ProgressBarControl
    {
        #region Private Fields

        /// <summary>
        /// Controls cached from the open window; they stay null until OtevriProgessBar runs, so any
        /// update made earlier throws and is silently caught.
        /// </summary>
        private static ProgressBar progressBar = null;
        private static Label labProgressBar = null;
        private static Label labProgressBarText = null;
        private static ProgressbarWindow proBar = null;
        /// <summary>
        /// Count shown after the slash in the counter label and applied as the bar's Maximum on
        /// each step.
        /// </summary>
        private static int RozsahProgressBar = 0;
        private static string TextProgressBar = "";

        #endregion Private Fields

        #region Private Delegates

        private delegate void ProgressBarDelegate();

        #endregion Private Delegates

        #region Private Methods

        private static void RozsahProgress()
        {
            try
            {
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
                // Assigning the content to itself changes nothing; what matters is the
                // Background-priority Invoke that runs it, which returns only after pending
                // higher-priority work such as layout and rendering is done.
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

        #endregion Private Methods

        #region Public Methods

        public static void OtevriProgessBar(UIApplication uiapp)
        {
            try
            {
                proBar = new ProgressbarWindow();
                try
                {
                    // Owning the window by Revit's main window handle ties it to Revit; a failure
                    // here is ignored and the window still opens without an owner.
                    WindowInteropHelper wih = new WindowInteropHelper(proBar);
                    wih.Owner = uiapp.MainWindowHandle;
                }
                catch (Exception)
                {
                }
                // The window was created on this thread, so this synchronous Invoke runs here and
                // the controls are cached before the method returns.
                proBar.Dispatcher.Invoke(() =>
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
                // Bar properties are set directly, not through the dispatcher, so this must run on
                // the thread that opened the window. Example: after NastavRozsah(40), three calls
                // leave Value at 3 and the label reading 3/40.
                progressBar.IsIndeterminate = false;
                progressBar.Maximum = RozsahProgressBar;
                progressBar.Minimum = 0;
                progressBar.Value = progressBar.Value + 1;
                labProgressBar.Dispatcher.Invoke(
                    new ProgressBarDelegate(RozsahProgressPlus),
                                    DispatcherPriority.Background);
                AktualizujPrBarPrazdna();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Flushes both labels through Background-priority Invoke calls so the window repaints;
        /// every public update ends here.
        /// </summary>
        private static void AktualizujPrBarPrazdna()
        {
            try
            {
                labProgressBar.Dispatcher.Invoke(
                    new ProgressBarDelegate(RozsahProgressNull),
                                    DispatcherPriority.Background);

                labProgressBarText.Dispatcher.Invoke(
                    new ProgressBarDelegate(TextProgressNull),
                                    DispatcherPriority.Background);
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
                labProgressBar.Dispatcher.Invoke(
                    new ProgressBarDelegate(TextProgress),
                                    DispatcherPriority.Background);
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
                labProgressBar.Dispatcher.Invoke(
                    new ProgressBarDelegate(RozsahProgress),
                                    DispatcherPriority.Background);
                AktualizujPrBarPrazdna();
            }
            catch (Exception)
            {
            }
        }

        #endregion Public Methods
    }
}
