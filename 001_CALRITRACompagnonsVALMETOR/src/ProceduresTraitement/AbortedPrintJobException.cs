using System;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Le travail d'impression est abandonné : annulation demandée ou erreur à laquelle il a été
    /// répondu Exit.
    /// </summary>
    public class AbortedPrintJobException : Exception
    {
        public AbortedPrintJobException()
            : base("Travail d'impression abandonné.")
        {
        }

        public AbortedPrintJobException(Exception innerException)
            : base("Travail d'impression abandonné.", innerException)
        {
        }
    }
}
