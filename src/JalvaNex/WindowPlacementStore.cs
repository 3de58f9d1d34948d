/*
 * Restores a form's saved position and size from a registry subkey and writes them back when the
 * form closes. TrackPlacement reads four saved values, clamps them into the union of all screens'
 * working areas and applies them. It then hooks FormClosing to store the form's current bounds
 * under the same key. The default key name comes from the company and product names or, failing
 * those, from the entry assembly's entry point type.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using JalvaNex;

namespace JalvaNex
{
    public sealed class WindowPlacementStore : IDisposable
    {
        private bool disposed;
        private Form form;
        private RegistryKey rootKey;
        private string keyName;

        public WindowPlacementStore(RegistryKey rootKey, string keyName)
        {
            this.rootKey = rootKey;
            this.keyName = keyName;
        }

        /// <summary>
        /// Uses the key name that GetDefaultKeyName builds from the application name.
        /// </summary>
        public WindowPlacementStore(RegistryKey rootKey)
          : this(rootKey, GetDefaultKeyName())
        {
        }

        ~WindowPlacementStore()
        {
            this.Dispose(false);
        }

        public void TrackPlacement(Form form)
        {
            this.form = form;
            RegistryKey savedKey = this.rootKey.OpenSubKey(this.keyName);
            if (savedKey != null)
            {
                // Starting from Rectangle.Empty, the union grows to the bounding box of every
                // screen's working area.
                Rectangle empty = Rectangle.Empty;
                foreach (Screen screen in Screen.AllScreens)
                    empty = Rectangle.Union(empty, screen.WorkingArea);
                try
                {
                    // A missing value comes back as null, which Convert.ToInt32 turns into 0. A
                    // value that cannot be converted throws a SystemException, which is caught
                    // below before anything is applied to the form.
                    int val1 = Convert.ToInt32(savedKey.GetValue(ResourceStrings.DecodeString(-1422681754)));
                    int val2 = Convert.ToInt32(savedKey.GetValue(ResourceStrings.DecodeString(-1422693792)));
                    int val3 = Convert.ToInt32(savedKey.GetValue(ResourceStrings.DecodeString(-1422693768)));
                    int val4 = Convert.ToInt32(savedKey.GetValue(ResourceStrings.DecodeString(-1422693748)));
                    // Size is clamped before position so that the shift below always fits.
                    // Example: for an area 1920 wide starting at 0, with a saved X of 1800 and a
                    // width of 400, 2200 exceeds 1920, so X becomes 1520.
                    if (empty.Height < val4)
                        val4 = empty.Height;
                    if (empty.Width < val3)
                        val3 = empty.Width;
                    if (empty.X > val1)
                        val1 = empty.X;
                    if (empty.Y > val2)
                        val2 = empty.Y;
                    if (val1 + val3 > empty.Right)
                        val1 = empty.Right - val3;
                    if (val2 + val4 > empty.Bottom)
                        val2 = empty.Bottom - val4;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(val1, val2);
                    // A zero width or height, as from a missing value, keeps the form's own size.
                    if (val3 > 0)
                        form.Width = val3;
                    if (val4 > 0)
                        form.Height = val4;
                }
                catch (SystemException)
                {
                }
            }
            form.FormClosing += new FormClosingEventHandler((object sender, FormClosingEventArgs args) =>
            {
                Form closingForm = (Form)sender;
                // Only bounds in the normal window state are saved, so closing while maximized or
                // minimized keeps the placement stored last.
                if (closingForm.WindowState == FormWindowState.Normal)
                {
                    RegistryKey placementKey = this.rootKey.CreateSubKey(this.keyName);
                    placementKey.SetValue(ResourceStrings.DecodeString(-1422681754), int.MaxValue);
                    placementKey.SetValue(ResourceStrings.DecodeString(-1422681754), closingForm.Location.X);
                    placementKey.SetValue(ResourceStrings.DecodeString(-1422693792), closingForm.Location.Y);
                    placementKey.SetValue(ResourceStrings.DecodeString(-1422693768), closingForm.Width);
                    placementKey.SetValue(ResourceStrings.DecodeString(-1422693748), closingForm.Height);
                }
            });
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static string GetDefaultKeyName()
        {
            return ResourceStrings.DecodeString(-1422673936) + GetApplicationName() + ResourceStrings.DecodeString(-1422693757);
        }

        /// <summary>
        /// Uses company and product when both are non-empty. Otherwise it uses the namespace of the
        /// entry point's type, or that type's full name when it has no namespace.
        /// </summary>
        private static string GetApplicationName()
        {
            string companyName = Application.CompanyName;
            string productName = Application.ProductName;
            if (companyName != null && companyName != string.Empty && (productName != null && productName != string.Empty))
                return companyName + ResourceStrings.DecodeString(-1422693738) + productName;
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
                assembly = Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                Type reflectedType = assembly.EntryPoint.ReflectedType;
                return reflectedType.Namespace != null ? reflectedType.Namespace : reflectedType.FullName;
            }
            else
                throw new ApplicationException(ResourceStrings.DecodeString(-1422693714));
        }

        /// <summary>
        /// Only records that disposal ran; the form and the registry key are left as they are.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed)
                return;
            this.disposed = true;
        }
    }
}
