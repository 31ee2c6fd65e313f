// Stand-in for FejesJoco.Library.Windows' DirectoryObjectDialog, the directory-service object
// picker. The package is not served by any registry here and no directory service can be had, so
// the stand-in is a small WinForms dialog in which the account is typed: a name with an '@' is
// taken as a UPN, any other as a name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FejesJoco.Library.Windows
{
    /// <summary>
    /// Lets the user give the directory objects (accounts) to select.
    /// </summary>
    public class DirectoryObjectDialog : CommonDialog
    {
        private readonly List<DirectoryScope> scopes = new List<DirectoryScope>();

        /// <summary>Whether several objects may be selected; the stand-in takes one typed account.</summary>
        public bool MultiSelect { get; set; }

        /// <summary>The objects selected by the last accepted dialog.</summary>
        public List<DirectoryObject> Selections { get; private set; } = new List<DirectoryObject>();

        /// <summary>
        /// Adds a kind of object to look for; the stand-in only names the kinds in its prompt and
        /// ignores the options.
        /// </summary>
        public void AddScope(DirectoryScope scope, params bool[] options)
        {
            scopes.Add(scope);
        }

        public override void Reset()
        {
            Selections = new List<DirectoryObject>();
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            using (var form = new Form())
            using (var label = new Label())
            using (var text = new TextBox())
            using (var ok = new Button())
            using (var cancel = new Button())
            {
                form.Text = "Directory";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(360, 100);

                label.Text = string.Join(", ", scopes) + ":";
                label.SetBounds(10, 10, 340, 20);
                text.SetBounds(10, 32, 340, 20);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(194, 66, 75, 23);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(275, 66, 75, 23);

                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (form.ShowDialog(NativeWindow.FromHandle(hwndOwner)) != DialogResult.OK)
                    return false;

                string account = text.Text.Trim();
                Selections = new List<DirectoryObject>();
                if (account.Length > 0)
                    Selections.Add(new DirectoryObject(account.Contains("@") ? account : string.Empty, account));
                return true;
            }
        }
    }
}
