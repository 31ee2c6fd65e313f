/*
 * XAML-defined balloon; fade-out, close and hover handling are inherited from NotificationBalloon.
 */
namespace CALRITRA.Compagnons.VALMETOR.Views
{

    public partial class PrintingProcessedNotificationView : NotificationBalloon
    {
        public PrintingProcessedNotificationView()
        {
            InitializeComponent();
        }
    }
}
