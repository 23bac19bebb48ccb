/*
 * Static entry points that open a modal frmWebControl for an exception, a given URL or the APM
 * report page; the form being shown is kept in _frm and disposed when it closes.
 */
using System;
using System.Windows.Forms;
using Rendario.DataServices.Types;

namespace Rendario.DataServices.UI
{
    public class Forms
    {
        public static string BaseAddress
        {
            get
            {
                string serverAddress = DSSettingsConfigSection.Instance.ServerAddress;
                if (string.IsNullOrEmpty(serverAddress) || serverAddress == "local")
                {
                    serverAddress = "localhost";
                }
                return "http://" + serverAddress + "/DS/";
            }
        }

        private static frmWebControl _frm;

        public static void ShowExceptionForm(DSException exception)
        {
            if (exception == null)
            {
                return;
            }
            _frm = new frmWebControl(exception);
            showForm();
        }

        public static void ShowDSWeb(Uri url)
        {
            if (url == null)
            {
                return;
            }
            _frm = new frmWebControl(url);
            showForm();
        }

        public static void ShowDSWeb(string urlString)
        {
            if (string.IsNullOrEmpty(urlString))
            {
                return;
            }
            // new Uri throws UriFormatException for a relative or malformed string.
            _frm = new frmWebControl(new Uri(urlString));
            showForm();
        }

        [Obsolete("\"ADPM\" was renamed to \"APM\". Please call ShowAPMReport method instead.")]
        public static void ShowADPMReport()
        {
            ShowAPMReport();
        }

        public static void ShowAPMReport()
        {
            showForm(new Uri(BaseAddress + "Report/APM"));
        }

        private static void showForm(Uri url)
        {
            _frm = new frmWebControl(url);
            showForm();
        }

        private static void showForm()
        {
            _frm.FormClosing += frm_FormClosing;
            // ShowDialog blocks until the form closes, so each Show method returns only after
            // that.
            _frm.ShowDialog();
        }

        static void frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This disposes whatever form _frm holds at closing time, which is the one just shown,
            // since ShowDialog is modal.
            _frm.Dispose();
        }
    }
}
