using System.Drawing.Printing;
using System.Windows;
using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.VALMETOR.Events;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
	public partial class SelectPrinterViewModel : DialogViewModel
	{
		/// <summary>
		/// The message the printer is chosen for; the setter only stores it.
		/// </summary>
		[Trace]
		public IPrintProcessingMessage Message
		{
			get { return _Message; }
			set
			{
				_Message = value;
			}
		}
	}
}
