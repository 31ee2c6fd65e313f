using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;
using System.Drawing.Printing;

namespace CALRITRA.Compagnons.VALMETOR.Models
{
    /// <summary>
    /// Service d'impression.
    /// </summary>
    [Export(typeof(IPrintersService)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class PrintersService : Interfaces.IPrintersService
    {

        #region API signatures

        /// <summary>
        /// Mode d'impression : configurer l'impression.
        /// </summary>
        private const int DM_MODIFY = 8;

        /// <summary>
        /// Mode d'impression : saisir les paramètres de configuration avant impression.
        /// </summary>
        private const int DM_PROMPT = 4;

        /// <summary>
        /// Mode d'impression : conserver les paramètres précedemment saisis.
        /// </summary>
        private const int DM_COPY = 2;

        /// <summary>
        /// Mode d'impression : utiliser le tampon d'entrée.
        /// </summary>
        private const int DM_IN_BUFFER = 8;

        /// <summary>
        /// Mode d'impression : saisir les paramètres de configuration et utiliser le tampon d'entrée.
        /// </summary>
        private const int DM_IN_PROMPT = 4;

        /// <summary>
        /// Mode d'impression : utiliser le tampon de sortie.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;

        /// <summary>
        /// Bouton validé.
        /// </summary>
        private const int IDOK = 1;

        /// <summary>
        /// DEVMODE field : dmCollate.
        /// </summary>
        private const short DMCOLLATE_FALSE = 0;

        /// <summary>
        /// DEVMODE field : dmCollate.
        /// </summary>
        private const short DMCOLLATE_TRUE = 1;

        /// <summary>
        /// DEVMODE field : dmOrientation.
        /// </summary>
        private const short DMORIENT_PORTRAIT = 1;

        /// <summary>
        /// DEVMODE field : dmOrientation.
        /// </summary>
        private const short DMORIENT_LANDSCAPE = 2;

        /// <summary>
        /// Devicecaps : pixels/pouce X.
        /// </summary>
        private const int LOGPIXELSX = 88;

        /// <summary>
        /// Devicecaps : pixels/pouce Y.
        /// </summary>
        private const int LOGPIXELSY = 90;

        /// <summary>
        /// Devicecaps : décalage par rapport au bord physique en X.
        /// </summary>
        private const int PHYSICALOFFSETX = 112;

        /// <summary>
        /// Devicecaps : décalage par rapport au bord physique en Y.
        /// </summary>
        private const int PHYSICALOFFSETY = 113;

        /// <summary>
        /// Affiche la boîte de dialogue native des propriétés d'une imprimante.
        /// </summary>
        /// <param name="hwnd">Fenêtre parente.</param>
        /// <param name="hPrinter">Handle de l'imprimante concernée.</param>
        /// <param name="pDeviceName">Nom de l'imprimante concernée.</param>
        /// <param name="pDevModeOutput">Allocation d'un buffer de sortie prêt à recevoir la configuration.</param>
        /// <param name="pDevModeInput">Buffer contenant une configuration d'impression (si mode DM_IN_*). Typiquement une structure DEVMODE.</param>
        /// <param name="fMode">Mode d'impression.</param>
        /// <returns>Entre 0 et la taille de la structure DEVMODE de l'impriante en cas de succès (IDOK si un buffer de sortie est fourni).</returns>
        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "DocumentProperties", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int DocumentProperties(int hwnd, int hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// Obtient un handle de l'imprimante dont le nom est fourni.
        /// </summary>
        /// <param name="pPrinterName">Nom de l'imprimante dont le handle est demandé.</param>
        /// <param name="phPrinter">Handle obtenu en cas de succès.</param>
        /// <param name="pDefault">Paramètres d'accès (NULL pour les paramètres d'accès par défaut).</param>
        /// <returns>Différent de 0 si le handle est obtenu.</returns>
        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "OpenPrinter", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int OpenPrinter(string pPrinterName, out int phPrinter, IntPtr pDefault);

        /// <summary>
        /// Ferme un handle d'imprimante.
        /// </summary>
        /// <param name="hPrinter">Handle d'imprimante à fermer.</param>
        /// <returns>Différent de 0 si le handle est fermé.</returns>
        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int ClosePrinter(int hPrinter);

        /// <summary>
        /// Obtient les paramètres d'une imprimante.
        /// </summary>
        /// <param name="hPrinter">Handle d'imprimante.</param>
        /// <param name="level">Niveau des paramètres obtenus (number &lt; 10).</param>
        /// <param name="pPrinter">Buffer de sortie.</param>
        /// <param name="cbBuf">Taille du buffer.</param>
        /// <param name="pcbNeeded">Taille de buffer nécessaire (fonction = erreur).</param>
        /// <returns>Différent de 0 si le buffer contient les informations.</returns>
        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "GetPrinter", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern Int32 GetPrinter(int hPrinter, Int32 level, IntPtr pPrinter, Int32 cbBuf, ref Int32 pcbNeeded);

        /// <summary>
        /// Crée un contexte device pour l'imprimante dont le nom est fourni.
        /// </summary>
        /// <param name="lpDriverName">Nom du driver.</param>
        /// <param name="lpDeviceName">Nom de l'imprimante.</param>
        /// <param name="lpOutput">NULL.</param>
        /// <param name="lpInitData">Configuration à utiliser.</param>
        /// <returns>Différent de 0 si le contexte est créé.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "CreateDC", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr lpInitData);

        /// <summary>
        /// Supprime un contexte device.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <returns>Différent de 0 si le contexte est supprimé.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
        private static extern int DeleteDC(int hDC);

        /// <summary>
        /// Lance l'impression avec le contexte device dont le handle est fourni.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <param name="lpdi">Informations d'impression.</param>
        /// <returns>Différent de 0 si l'impression démarre.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int StartDoc(int hDC, ref DOCINFO lpdi);

        /// <summary>
        /// Termine l'impression avec le contexte device dont le handle est fourni.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <returns>Différent de 0 si l'impression est terminée.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int EndDoc(int hDC);

        /// <summary>
        /// Démarre une nouvelle page de document en cours d'impression avec le contexte device dont le handle est fourni.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <returns>Différent de 0 si la page démarre.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int StartPage(int hDC);

        /// <summary>
        /// Termine la page de document en cours d'impression avec le contexte device dont le handle est fourni.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <returns>Différent de 0 si la page est terminée.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int EndPage(int hDC);

        /// <summary>
        /// Fournit une information du contexte device dont le handle est fourni.
        /// </summary>
        /// <param name="hDC">Handle vers un contexte device.</param>
        /// <param name="nIndex">Identifiant de l'information demandée.</param>
        /// <returns>Information demandée.</returns>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(int hDC, int nIndex);
        
        #endregion

        /// <summary>
        /// Constructeur.
        /// </summary>
        public PrintersService()
        {

        }

        /// <summary>
        /// Liste les imprimantes installées.
        /// </summary>
        /// <returns>Liste des imprimantes installées.</returns>
        public List<string> GetInstalledPrinters()
        {
            List<string> printers = new List<string>();
            // Printer names containing "VALMETOR" or "LOGIN" are left out. The match is case-sensitive.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                if(!printerName.Contains("VALMETOR") && !printerName.Contains("LOGIN"))
                {
                    printers.Add(printerName);
                }
            }

            return printers;
        }

        /// <summary>
        /// Détermine si une imprimante est installée.
        /// </summary>
        /// <param name="printerName">Nom de l'imprimante concernée.</param>
        /// <returns>True si l'imprimante est installée.</returns>
        public bool IsPrinterInstalled(string printerName)
        {
            // The name must match exactly, and the comparison is case-sensitive.
            return PrinterSettings.InstalledPrinters.Cast<string>().Contains(printerName);
        }

        /// <summary>
        /// Obtient le nom de l'imprimante par défaut.
        /// </summary>
        /// <returns>Nom de l'imprimante par défaut (chaîne vide si inexistant).</returns>
        public string GetDefaultPrinter()
        {
            // A new PrinterSettings starts on the system default printer.
            string printerName = new PrinterSettings().PrinterName;

            // An empty string is returned when there is no installed default printer.
            if(this.IsPrinterInstalled(printerName)) return printerName;
            else return "";
        }

        /// <summary>
        /// Affiche la boîte de dialogue de configuration de l'imprimante.
        /// </summary>
        /// <param name="printerName">Nom de l'imprimante concernée.</param>
        /// <param name="devmode">Configuration de l'imprimante (fournie en IN et récupérée en OUT).</param>
        /// <returns>True si la configuration a été validée.</returns>
        public bool ShowPrinterConfigurationDialogBox(string printerName, ref byte[] devmode)
        {
            // A blank or whitespace-only name is rejected, as well as null.
            if (printerName == null || printerName.Trim() == "") throw new ArgumentException(Localization.Messages.ArgumentException_IsNullOrEmpty, "printerName");

            //Dat pointers
            IntPtr bufferIn = IntPtr.Zero, bufferOut = IntPtr.Zero;

            //Handle de la fenêtre parente
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper((System.Windows.Application.Current.MainWindow)).Handle;

            //Taille du buffer de sortie
            Int32 bufferSize = 0;

            try
            {
                //Obtenir la taille nécessaire du buffer de sortie
                bufferSize = PrintersService.DocumentProperties(handle.ToInt32(), 0, printerName, IntPtr.Zero, IntPtr.Zero, 0);

                //Déterminer si la fonction a échoué
                if (bufferSize <= 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                //Allouer un buffer de sortie
                bufferOut = Marshal.AllocHGlobal(bufferSize);

                //Si un buffer d'entrée est fourni, le copier en mémoire non gérée
                Int32 mode;
                // The caller's configuration is passed as input, so the dialog opens on those
                // values rather than on the driver defaults.
                if (devmode != null)
                {
                    //Allouer un buffer d'entrée
                    bufferIn = Marshal.AllocHGlobal(devmode.Length);

                    //Copier les data
                    for (int i = 0; i < devmode.Length; i++)
                        Marshal.WriteByte(bufferIn, i, devmode[i]);

                    //Mode IN_PROMPT
                    mode = DM_IN_PROMPT | DM_MODIFY | DM_COPY;
                }
                else
                {
                    //Mode PROMPT
                    mode = DM_PROMPT | DM_COPY;
                }

                //Afficher le dialogue d'impression
                Int32 result = PrintersService.DocumentProperties(handle.ToInt32(), 0, printerName, bufferOut, bufferIn, mode);

                //Déterminer si la fonction a échoué
                if (result <= 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                // IDOK means the user confirmed the dialog. When the dialog is cancelled, false is
                // returned and the devmode reference stays unchanged.
                if (result == IDOK)
                {
                    //Lire le buffer de sortie
                    devmode = new byte[bufferSize];
                    // The copy covers the full size reported by the first call, including the
                    // driver's private data.
                    for (int i = 0; i < bufferSize; i++)
                        devmode[i] = Marshal.ReadByte(bufferOut, i);

                    return true;
                }
                else return false;
            }
            finally
            {
                //Libérer les pointeurs avant de quitter
                if (bufferIn != IntPtr.Zero) Marshal.FreeHGlobal(bufferIn);
                // Both buffers are freed on every path, including when an exception is thrown.
                if (bufferOut != IntPtr.Zero) Marshal.FreeHGlobal(bufferOut);
            }
        }

        /// <summary>
        /// Obtient la configuration par défaut d'une imprimante donnée.
        /// </summary>
        /// <param name="printerName">Nom de l'imprimante concernée.</param>
        /// <returns>Configuration de l'imprimante donnée.</returns>
        public byte[] GetDefaultPrinterConfiguration(string printerName)
        {
            if (printerName == null || printerName.Trim() == "") throw new ArgumentException(Localization.Messages.ArgumentException_IsNullOrEmpty, "printerName");

            byte[] buffer = null;

            //Le handle sur l'imprimante
            int hPrinter = 0;

            //Dat pointers
            IntPtr pointerPrinter = IntPtr.Zero;

            try
            {
                //Obtenir le handle sur l'imprimante
                if (OpenPrinter(printerName, out hPrinter, IntPtr.Zero) == 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                //Si le niveau 9 n'est pas disponible, rétrograder au niveau 8
                int level = 9;

                do
                {
                    //Obtenir la taille du buffer
                    Int32 bufferSize = 0;
                    // This first call only asks for the required size, which is written to
                    // bufferSize. Its return value is not checked.
                    GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref bufferSize);

                    //Si le buffer est de taille nulle, il y a eu un problème
                    if (bufferSize <= 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                    //Allouer suffisamment de mémoire non gérée
                    pointerPrinter = Marshal.AllocCoTaskMem(bufferSize);

                    //Obtenir les paramètres de l'imprimante
                    if (GetPrinter(hPrinter, level, pointerPrinter, bufferSize, ref bufferSize) == 0)
                        throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                    // The first pointer of the level 9 or level 8 structure is its DEVMODE
                    // pointer. A null pointer means no configuration exists at that level, so the
                    // next lower level is tried.
                    if (Marshal.ReadIntPtr(pointerPrinter).ToInt32() != 0)
                    {
                        //Déterminer la taille de la structure DEVMODE
                        bufferSize = Marshal.ReadInt16(Marshal.ReadIntPtr(pointerPrinter), (int)Marshal.OffsetOf(typeof(DEVMODE), "dmSize")) + Marshal.ReadInt16(Marshal.ReadIntPtr(pointerPrinter), (int)Marshal.OffsetOf(typeof(DEVMODE), "dmDriverExtra"));
                        buffer = new byte[bufferSize];

                        //Copier les bytes du DEVMODE
                        for (int i = 0; i < bufferSize; i++)
                            buffer[i] = Marshal.ReadByte(Marshal.ReadIntPtr(pointerPrinter), i);

                        //Sortir de la boucle
                        break;
                    }
                    else
                    {
                        //Rétrograder le niveau
                        Marshal.FreeCoTaskMem(pointerPrinter);
                        // The pointer is reset so the finally block does not free the same memory
                        // again.
                        pointerPrinter = IntPtr.Zero;
                        // At most level 9 and then level 8 are tried.
                        level--;
                    }
                }
                while (level >= 8);
            }
            finally
            {
                if (pointerPrinter != IntPtr.Zero) Marshal.FreeCoTaskMem(pointerPrinter);
                // The printer handle is closed on every path once it has been opened.
                if (hPrinter != 0) ClosePrinter(hPrinter);
            }

            // This is null when neither level 9 nor level 8 holds a DEVMODE.
            return buffer;
        }

        /// <summary>
        /// Fournit le nombre de copies configuré dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        public short GetCopiesFromDevMode(byte[] devmode)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            // PtrToStructure reads from unmanaged memory, so the bytes are copied there first. The
            // array must be at least as long as DEVMODE.
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            Marshal.FreeHGlobal(buffer);

            return dm.dmCopies;
        }

        /// <summary>
        /// Fournit la valeur du collationnement configurée dans une configuration d'imprimante donée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <returns>True si la configuration demande un collationnement, false si ce n'est pas le cas.</returns>
        public bool GetCopiesCollateFromDevMode(byte[] devmode)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            Marshal.FreeHGlobal(buffer);

            // Only the value DMCOLLATE_TRUE counts as collated.
            return dm.dmCollate == DMCOLLATE_TRUE;
        }

        /// <summary>
        /// Fournit la valeur de l'orientation configurée dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <returns>True en mode portrait, false en mode paysage.</returns>
        public bool GetOrientationFromDevMode(byte[] devmode)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            Marshal.FreeHGlobal(buffer);

            // Any value other than portrait, including 0, reads as landscape.
            return dm.dmOrientation == DMORIENT_PORTRAIT;
        }

        /// <summary>
        /// Change le nombre de copies configuré dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <param name="copies">Nombre de copies &gt0.</param>
        public void SetCopiesToDevMode(byte[] devmode, short copies)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            //Modifier le nombre de copies
            dm.dmCopies = copies;

            //Réinscrire la structure en mémoire
            Marshal.StructureToPtr(dm, buffer, true);

            //Lire les informations du buffer vers le buffer de sortie
            i = 0;
            // Only the first SizeOf(DEVMODE) bytes of the caller's array are rewritten in place.
            // The driver's private data after them stays as it was.
            for (i = 0; i < Marshal.SizeOf(dm); i++)
                devmode[i] = Marshal.ReadByte(buffer, i);

            //Libérer le buffer que l'on vient d'utiliser
            Marshal.FreeHGlobal(buffer);
        }
        
        /// <summary>
        /// Change la valeur du collationnement configuré dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <param name="copiesCollate">True pour collationnement, false sinon.</param>
        public void SetCopiesCollateToDevMode(byte[] devmode, bool copiesCollate)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            //Modifier la valeur du collationnement
            dm.dmCollate = copiesCollate ? DMCOLLATE_TRUE : DMCOLLATE_FALSE;

            //Réinscrire la structure en mémoire
            Marshal.StructureToPtr(dm, buffer, true);

            //Lire les informations du buffer vers le buffer de sortie
            i = 0;
            // The caller's array is updated in place. Bytes past the DEVMODE structure are not
            // touched.
            for (i = 0; i < Marshal.SizeOf(dm); i++)
                devmode[i] = Marshal.ReadByte(buffer, i);

            //Libérer le buffer que l'on vient d'utiliser
            Marshal.FreeHGlobal(buffer);
        }
        
        /// <summary>
        /// Change la valeur de l'orientation configurée dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <param name="orientation">True pour portrait, false sinon.</param>
        public void SetOrientationToDevMode(byte[] devmode, bool orientation)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            //Modifier la valeur de l'orientation
            dm.dmOrientation = orientation ? DMORIENT_PORTRAIT : DMORIENT_LANDSCAPE;

            //Réinscrire la structure en mémoire
            Marshal.StructureToPtr(dm, buffer, true);

            //Lire les informations du buffer vers le buffer de sortie
            i = 0;
            // The caller's array is updated in place. Bytes past the DEVMODE structure are not
            // touched.
            for (i = 0; i < Marshal.SizeOf(dm); i++)
                devmode[i] = Marshal.ReadByte(buffer, i);

            //Libérer le buffer que l'on vient d'utiliser
            Marshal.FreeHGlobal(buffer);
        }
        
        /// <summary>
        /// Change le format papier configuré dans une configuration d'imprimante donnée.
        /// </summary>
        /// <param name="devmode">Configuration sur laquelle travailler.</param>
        /// <param name="paperSize">Champ dmPaperSize (ou -1 pour ne pas utiliser).</param>
        /// <param name="paperWidth">Champ dmPaperWidth (ou -1 pour ne pas utiliser).</param>
        /// <param name="paperLength">Champ dmPaperLength (ou -1 pour ne pas utiliser).</param>
        public void SetPaperSizeToDevMode(byte[] devmode, short paperSize, short paperWidth, short paperLength)
        {
            if (devmode == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "devmode");

            //Copier les bytes en mémoire non gérée
            IntPtr buffer = Marshal.AllocHGlobal(devmode.Length);
            int i = 0;
            foreach (byte b in devmode) Marshal.WriteByte(buffer, i++, b);

            //Charger la structure depuis le buffer
            DEVMODE dm = (DEVMODE)Marshal.PtrToStructure(buffer, typeof(DEVMODE));

            //Modifier le format papier si besoin est
            if (paperSize != -1) dm.dmPaperSize = paperSize;
            // Width and length are applied only as a pair. Passing -1 for either one leaves both
            // unchanged.
            if (paperWidth != -1 && paperLength != -1)
            {
                dm.dmPaperWidth = paperWidth;
                dm.dmPaperLength = paperLength;
            }

            //Réinscrire la structure en mémoire
            Marshal.StructureToPtr(dm, buffer, true);

            //Lire les informations du buffer vers le buffer de sortie
            i = 0;
            // The caller's array is updated in place. Bytes past the DEVMODE structure are not
            // touched.
            for (i = 0; i < Marshal.SizeOf(dm); i++)
                devmode[i] = Marshal.ReadByte(buffer, i);

            //Libérer le buffer que l'on vient d'utiliser
            Marshal.FreeHGlobal(buffer);
        }

        /// <summary>
        /// Imprime un job.
        /// </summary>
        /// <param name="printerName">Imprimante sur laquelle imprimer.</param>
        /// <param name="devmode">Configuration à utiliser (optionnel).</param>
        /// <param name="pages">Pages à imprimer (ex. "1-10,25,27,31-"). Laisser "" pour toutes les pages.</param>
        /// <param name="numberOfFirstPage">Numéro de la première page du document.</param>
        /// <param name="printingJob">Job à imprimer.</param>
        /// <returns>Nombre de pages traitées.</returns>
        public int PrintPrintingJob(string printerName, byte[] devmode, string pages, int numberOfFirstPage, TravailImpression printingJob)
        {
            // A blank printer name is rejected before any native resource is allocated.
            if (printerName == null || printerName.Trim() == "") throw new ArgumentException(Localization.Messages.ArgumentException_IsNullOrEmpty, "printerName");
            if (printingJob == null) throw new ArgumentException(Localization.Messages.ArgumentException_IsNull, "printingJob");

            //Dat pointer
            IntPtr pointerDevMode = IntPtr.Zero;

            //Handle du contexte device
            int hDC = 0;

            //Structure des infos du travail
            DOCINFO di = new DOCINFO();

            //Retour de la fonction native
            int lpRes = 0;

            //Stream mémoire utilisé pour la lecture des métafiles
            System.IO.MemoryStream mem = null;

            //Image actuelle
            System.Drawing.Imaging.Metafile img = null;

            //Objet graphique utilisé
            Graphics g = null;

            //Décalage horizontal, vertical
            float offsetH = 0F, offsetV = 0F;

            //Rectangle utilisé
            RectangleF pageBounds = new RectangleF(0, 0, 0, 0);

            //Nombre de pages lues
            int pageCount = 0;

            try
            {
                //Obtenir les données du DEVMODE si devmode est null ou vide
                if (devmode == null || devmode.Length == 0) devmode = this.GetDefaultPrinterConfiguration(printerName);

                //Allouer le buffer chargé d'accueillir le DEVMODE
                pointerDevMode = Marshal.AllocCoTaskMem(devmode.Length);

                //Copier les data du DEVMODE dans le buffer
                int i = 0;
                // CreateDC needs the configuration in unmanaged memory. This buffer is freed in
                // the finally block.
                foreach (byte b in devmode)
                    Marshal.WriteByte(pointerDevMode, i++, b);

                //Créer le contexte d'impression
                hDC = PrintersService.CreateDC("WINSPOOL", printerName, null, pointerDevMode);
                if(hDC == 0)
                {
                    hDC = PrintersService.CreateDC("WINSPOOL", printerName, null, pointerDevMode);
                    if (hDC == 0) throw new Exception(Localization.Messages.PrintPrintingJob_CreateDCFailed);
                }

                //Obtenir le décalage par rapport au bord physique de l'imprimante en X
                offsetH = (float)PrintersService.GetDeviceCaps(hDC, PrintersService.PHYSICALOFFSETX) / (float)PrintersService.GetDeviceCaps(hDC, PrintersService.LOGPIXELSX) * 100;

                //Obtenir le décalage par rapport au bord physique de l'imprimante en Y
                offsetV = (float)PrintersService.GetDeviceCaps(hDC, PrintersService.PHYSICALOFFSETY) / (float)PrintersService.GetDeviceCaps(hDC, PrintersService.LOGPIXELSY) * 100;

                //Inverser ces informations si l'impression demandée est Landscape
                if (!this.GetOrientationFromDevMode(devmode))
                {
                    // In landscape the X and Y offsets swap axes.
                    float swap = offsetH;
                    offsetH = offsetV;
                    offsetV = swap;
                }

                //Créer la structure utilisée au lancement du job
                di.cbSize = Marshal.SizeOf(di);
                di.lpszDocName = printingJob.Nom;
                di.lpszOutput = null;
                di.lpszDataType = null;
                di.fwType = 0;

                //Lancer l'impression
                lpRes = PrintersService.StartDoc(hDC, ref di);
                // StartDoc returns a job identifier greater than 0 on success.
                if (lpRes <= 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                //Aller au début du travail d'impression
                printingJob.AllerAuDebut();

                //Lire et imprimer les pages
                int p = numberOfFirstPage;
                Page page = null;
                while ((page = printingJob.LirePage()) != null)
                {
                    //Si c'est la première page, obtenir les infos du rectangle directement en convertissant les 16 bytes à partir de l'offset 8 en un rectangle
                    if (pageCount == 0 && BitConverter.ToInt32(page.Donnees, 0) == 1)
                    {
                        // When the first page's leading Int32 is 1 (the EMF header record type),
                        // the four Int32 values at offsets 8, 12, 16 and 20 are read as left, top,
                        // right and bottom bounds. Width is right minus left and height is bottom
                        // minus top, so bounds 10, 20, 2110, 2990 give a 2100 x 2970 rectangle.
                        // Only the first page is read this way, and the rectangle then sizes every
                        // later page.
                        pageBounds = new RectangleF(BitConverter.ToInt32(page.Donnees, 8), BitConverter.ToInt32(page.Donnees, 12), BitConverter.ToInt32(page.Donnees, 16) - BitConverter.ToInt32(page.Donnees, 8), BitConverter.ToInt32(page.Donnees, 20) - BitConverter.ToInt32(page.Donnees, 12));
                    }

                    //Déterminer si la page fait partie de la liste fournie
                    bool toPrint = false;
                    // An empty or blank string selects every page.
                    if (pages.Trim() == "") toPrint = true;
                    else
                    {
                        // Items are tested in order, and the first match stops the search. For
                        // "1-10,25", page 7 matches the first item and page 25 matches the second.
                        string[] listes = pages.Split(',');
                        foreach (string listItem in listes)
                        {
                            string[] pageNumbers = listItem.Split('-');
                            if (pageNumbers.Length > 0)
                            {
                                int min = 0;
                                Int32.TryParse(pageNumbers[0], out min);
                                int max = min;
                                if (pageNumbers.Length > 1)
                                {
                                    // An open end such as "31-" runs up to 999999.
                                    if (pageNumbers[1] == "") max = 999999;
                                    else Int32.TryParse(pageNumbers[1], out max);
                                }

                                // A range counts only when its start parsed to a value above 0.
                                // Items that do not parse, or that begin with "-", never match.
                                // Page numbers are compared against p, which starts at
                                // numberOfFirstPage rather than 1.
                                if (min > 0 && p >= min && p <= max)
                                {
                                    toPrint = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (toPrint)
                    {
                        //Créer l'objet graphique si nécessaire
                        if (g == null)
                            g = Graphics.FromHdc(new IntPtr(hDC));

                        //Démarrer la page
                        if (PrintersService.StartPage(hDC) <= 0) throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());

                        //Obtenir le métafile
                        mem = new System.IO.MemoryStream(page.Donnees);
                        // The MemoryStream must stay open as long as the Metafile built on it is
                        // in use. Both are released only after drawing.
                        img = new Metafile(mem);

                        //Obtenir la largeur et la hauteur de l'image en centièmes de pouce
                        float w, h;

                        //Contenir l'image de la taille de la zone d'impression
                        w = ((pageBounds.Width == 0 ? img.Width : pageBounds.Width) / img.HorizontalResolution) * 100;
                        h = ((pageBounds.Height == 0 ? img.Height : pageBounds.Height) / img.VerticalResolution) * 100;
                        // The image is shrunk only when one side is larger than the visible clip
                        // area. Otherwise it is drawn at its full native size.
                        if (w > g.VisibleClipBounds.Width || h > g.VisibleClipBounds.Height)
                        {
                            // Both sides are scaled by the smaller ratio, which keeps the aspect
                            // ratio. For a clip of 800 x 1050 and an image of 1700 x 2200, the
                            // ratios are 0.47 and 0.477, so 0.47 is used and the result is about
                            // 800 x 1035.
                            float ratioW = g.VisibleClipBounds.Width / w;
                            float ratioH = g.VisibleClipBounds.Height / h;
                            w = w * (ratioW < ratioH ? ratioW : ratioH);
                            h = h * (ratioW < ratioH ? ratioW : ratioH);
                        }
                        else
                        {
                            //Changer la dimension en prenant en compte les props du haut/gauche qui impriment ce qui est hors zone
                            w = (img.Width / img.HorizontalResolution) * 100;
                            h = (img.Height / img.VerticalResolution) * 100;
                        }

                        //Obtenir la marge en haut à gauche en centièmes de pouce

                        float marginLeft = (g.VisibleClipBounds.Width - w) / 2, marginTop = (g.VisibleClipBounds.Height - h) / 2;

                        //Imprimer le tout
                        g.DrawImage(img, marginLeft, marginTop, w, h);

                        //Détruire l'image courante
                        img.Dispose();
                        // This is set to null so the finally block does not dispose the image a
                        // second time.
                        img = null;

                        //Détruire le stream
                        mem.Close();
                        // This is set to null so the finally block does not close the stream a
                        // second time.
                        mem = null;

                        //Fin de page
                        if (PrintersService.EndPage(hDC) <= 0)
                            g = Graphics.FromHdc(new IntPtr(hDC));
                    }

                    // p and pageCount go up for every page read, whether it is printed or skipped.
                    // The returned count therefore includes skipped pages.
                    p++;
                    pageCount++;
                }
            }
            finally
            {
                //Libérer les pointeurs avant de quitter
                if (pointerDevMode != IntPtr.Zero) Marshal.FreeCoTaskMem(pointerDevMode);

                //Destructions diverses
                if (img != null) img.Dispose();
                if (mem != null) mem.Close();
                // EndDoc runs only once StartDoc has returned a nonzero value, and it runs before
                // the DC is deleted.
                if (lpRes != 0) PrintersService.EndDoc(hDC);
                // The DC is deleted on every path once it has been created.
                if (hDC != 0) PrintersService.DeleteDC(hDC);
                if (g != null) g.Dispose();
            }

            // This is the number of pages read from the job, not the number of pages printed.
            return pageCount;
        }

        /// <summary>
        /// Installe l'imprimante pour le client (partage réseau...)
        /// </summary>
        /// <param name="printerName">Nom de l'imprimante</param>
        public void InstallClientPrinter(string printerName, CancellationToken cancellationToken, IProgress<ClientPrinterInstallProgress> progress)
        {
            //Signaler la progression
            ClientPrinterInstallProgress p = new ClientPrinterInstallProgress();
            p.Title = "...";
            if (progress != null) progress.Report(p);

            // Cancellation is checked after the progress report, so the report is always sent
            // first.
            cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Installe l'imprimante pour le client (partage réseau...)
        /// </summary>
        /// <param name="printerName">Nom de l'imprimante</param>
        /// <returns>Opération</returns>
        public Task InstallClientPrinterAsync(string printerName, CancellationToken cancellationToken, IProgress<ClientPrinterInstallProgress> progress)
        {
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

            // The task is created cold and then started explicitly. The TaskCompletionSource maps
            // cancellation to the Canceled state and any other exception to Faulted.
            Task operation = new Task(() =>
            {
                try
                {
                    this.InstallClientPrinter(printerName, cancellationToken, progress);
                    tcs.SetResult(null);
                }
                catch (OperationCanceledException)
                {
                    tcs.SetCanceled();
                }
                catch (Exception exc)
                {
                    tcs.SetException(exc);
                }

                // The final 100 % report is sent on every outcome. It comes after the task has
                // completed, so an awaiter may resume before this report arrives.
                if (progress != null)
                    progress.Report(new ClientPrinterInstallProgress(PrintersServiceMessages.InstallationEnded, "", 100, false));

            });
            operation.Start();

            return tcs.Task;
        }

        #region DevMode

        #region Structure

        /// <summary>
        /// Structure DEVMODE manipulée par la fonction DocumentProperties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DEVMODE
        {
            /// <summary>
            /// Longueur du nom du périphérique.
            /// </summary>
            public const int CCHDEVICENAME = 32;

            /// <summary>
            /// Longueur du nom du formulaire en cours d'impression.
            /// </summary>
            public const int CCHFORMNAME = 32;

            /// <summary>
            /// With CharSet.Auto this field is 32 characters, which is 64 bytes under Unicode. It
            /// must stay first, because dmSize and the other fields are read by offset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;

            /// <summary>
            /// Spec version?
            /// </summary>
            public Int16 dmSpecVersion;

            /// <summary>
            /// Driver version?
            /// </summary>
            public Int16 dmDriverVersion;

            /// <summary>
            /// Longueur du DEVMODE.
            /// </summary>
            public Int16 dmSize;

            /// <summary>
            /// Taille des données privées du driver.
            /// </summary>
            public Int16 dmDriverExtra;

            /// <summary>
            /// Champs contenus (voir DM dans l'unité).
            /// </summary>
            public DM dmFields;

            /// <summary>
            /// Orientation de la page.
            /// </summary>
            public Int16 dmOrientation;

            /// <summary>
            /// Format de page.
            /// </summary>
            public Int16 dmPaperSize;

            /// <summary>
            /// Longueur du document en dixièmes de millimètres (utilisé seulement si dmPaperSize est DMPAPER_USER).
            /// </summary>
            public Int16 dmPaperLength;

            /// <summary>
            /// Largeur du document en dixièmes de millimètres.
            /// </summary>
            public Int16 dmPaperWidth;

            /// <summary>
            /// Facteur de zoom en pourcentage.
            /// </summary>
            public Int16 dmScale;

            /// <summary>
            /// Nombre de copies.
            /// </summary>
            public Int16 dmCopies;

            /// <summary>
            /// Source du papier par défaut.
            /// </summary>
            public Int16 dmDefaultSource;

            /// <summary>
            /// Qualité d'impression.
            /// </summary>
            public Int16 dmPrintQuality;

            // dmPosition, dmDisplayOrientation and dmDisplayFixedOutput are the display arm of
            // the union that the eight printer fields above fill (16 bytes): they are not declared.

            /// <summary>
            /// Impression réalisée en couleur ou en monochrome.
            /// </summary>
            public Int16 dmColor;

            /// <summary>
            /// Impression réalisée en recto verso ou seulement en recto.
            /// </summary>
            public Int16 dmDuplex;

            /// <summary>
            /// Résolution sur Y en PPI.
            /// </summary>
            public Int16 dmYResolution;

            /// <summary>
            /// Mode d'impression pour le texte (vectoriel, matriciel ou image).
            /// </summary>
            public Int16 dmTTOption;

            /// <summary>
            /// Mode de collationnement (utilisé lors de copies multiples).
            /// </summary>
            public Int16 dmCollate;

            /// <summary>
            /// The form name is also a fixed 32 characters. Changing the size would shift every
            /// field after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;

            /// <summary>
            /// Pixels par pouce.
            /// </summary>
            public Int16 dmLogPixels;

            /// <summary>
            /// Bits par pixel.
            /// </summary>
            public Int32 dmBitsPerPel;

            /// <summary>
            /// Largeur impression en pixels.
            /// </summary>
            public Int32 dmPelsWidth;

            /// <summary>
            /// Hauteur impression en pixels.
            /// </summary>
            public Int32 dmPelsHeight;

            /// <summary>
            /// Modifier le mode d'affichage (MIXED, TEXT ou GRAPHICS).
            /// </summary>
            public Int32 dmDisplayFlags;

            /// <summary>
            /// Nombre de pages à placer sur une seule page physique.
            /// </summary>
            public Int32 dmNup;

            /// <summary>
            /// Fréquence d'écran en mode d'impression en BMP.
            /// </summary>
            public Int32 dmDisplayFrequency;
        }

        /// <summary>
        /// Champs contenus dans la structure DEVMODE.
        /// </summary>
        [FlagsAttribute()]
        private enum DM
        {
            /// <summary>
            /// Orientation du papier (DMORIENT_PORTRAIT ou DMORIENT_LANDSCAPE).
            /// </summary>
            Orientation = 0x00000001,

            /// <summary>
            /// Format du papier.
            /// </summary>
            PaperSize = 0x00000002,

            /// <summary>
            /// Longueur du papier (champ dmPaperLength).
            /// </summary>
            PaperLength = 0x00000004,

            /// <summary>
            /// Largeur du papier (champ dmPaperWidth).
            /// </summary>
            PaperWidth = 0x00000008,

            /// <summary>
            /// Facteur d'échelle (champ dmScale).
            /// </summary>
            Scale = 0x00000010,

            /// <summary>
            /// Position sur la page (champ unamed dmPosition).
            /// </summary>
            Position = 0x00000020,

            /// <summary>
            /// Nombre d'images sur une page (champ dmNup).
            /// </summary>
            NUP = 0x00000040,

            /// <summary>
            /// Orientation d'affichage.
            /// </summary>
            DisplayOrientation = 0x00000080,

            /// <summary>
            /// Nombre de copies à imprimer (champ dmCopies).
            /// </summary>
            Copies = 0x00000100,

            /// <summary>
            /// Sélecteur du papier (champ dmDefaultSource).
            /// </summary>
            DefaultSource = 0x00000200,

            /// <summary>
            /// Qualité d'impression (champ dmPrintQuality).
            /// </summary>
            PrintQuality = 0x00000400,

            /// <summary>
            /// Impression en couleur.
            /// </summary>
            Color = 0x00000800,

            /// <summary>
            /// Recto verso ou recto (champ dmDuplex).
            /// </summary>
            Duplex = 0x00001000,

            /// <summary>
            /// Résolution sur Y (champ dmYResolution).
            /// </summary>
            YResolution = 0x00002000,

            /// <summary>
            /// Paramétrage d'impression du texte (champ dmTTOption).
            /// </summary>
            TTOption = 0x00004000,

            /// <summary>
            /// Collationnement (champ dmCollate).
            /// </summary>
            Collate = 0x00008000,

            /// <summary>
            /// Nom du formulaire (champ dmFormName).
            /// </summary>
            FormName = 0x00010000,

            /// <summary>
            /// Résolution de l'imprimante (champ dmLogPixels).
            /// </summary>
            LogPixels = 0x00020000,

            /// <summary>
            /// Bit par pixel (champ dmBitsPerPel).
            /// </summary>
            BitsPerPixel = 0x00040000,

            /// <summary>
            /// Résolution sur X (dmPelsWidth).
            /// </summary>
            PelsWidth = 0x00080000,

            /// <summary>
            /// Résolution sur Y (dmPelsHeight).
            /// </summary>
            PelsHeight = 0x00100000,

            /// <summary>
            /// Affichage (champ dmDisplayFlags).
            /// </summary>
            DisplayFlags = 0x00200000,

            /// <summary>
            /// Fréquence de rafraîchissement (champ dmDisplayFrequency).
            /// </summary>
            DisplayFrequency = 0x00400000,

            /// <summary>
            /// Paramètres ICM.
            /// </summary>
            ICMMethod = 0x00800000,

            /// <summary>
            /// Paramètres ICM.
            /// </summary>
            ICMIntent = 0x01000000,

            /// <summary>
            /// Paramètres ICM.
            /// </summary>
            MediaType = 0x02000000,

            /// <summary>
            /// Paramètres ICM.
            /// </summary>
            DitherType = 0x04000000,

            /// <summary>
            /// Largeur panorâmique.
            /// </summary>
            PanningWidth = 0x08000000,

            /// <summary>
            /// Hauteur panorâmique.
            /// </summary>
            PanningHeight = 0x10000000,

            /// <summary>
            /// Inconnu.
            /// </summary>
            DisplayFixedOutput = 0x20000000
        }

        /// <summary>
        /// Structure DOCINFO utilisée par la fonction StartDoc.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct DOCINFO
        {
            /// <summary>
            /// Taille de la structure.
            /// </summary>
            internal int cbSize;

            /// <summary>
            /// Nom du document en cours d'impression.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            internal string lpszDocName;

            /// <summary>
            /// Indique un nom de fichier quand on imprime dans un fichier.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            internal string lpszOutput;

            /// <summary>
            /// Type de données utilisées pour piloter la sortie. Voir SUPPOTEDDATATYPES.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            internal string lpszDataType;

            /// <summary>
            /// Type d'informations contenues dans lpszDataType (si le type de données est pris en charge par l'appareil d'impression).
            /// </summary>
            internal int fwType;
        }

        /// <summary>
        /// Structure POINTL représentant une position.
        /// </summary>
        private struct POINTL
        {
            /// <summary>
            /// POINTL is two 32-bit integers, 8 bytes in all, and these fill the dmPosition slot in
            /// DEVMODE.
            /// </summary>
            public int x;
            public int y;
        }

        #endregion

        #endregion
    }
}
