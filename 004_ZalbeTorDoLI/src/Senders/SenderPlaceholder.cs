/*
 * A named placeholder with a keyword and a box given by width, height, horizontal offset and
 * vertical offset, all as decimals.
 */
using Abp.AutoMapper;
using ZalbeTor.DoLI.Sms;

namespace ZalbeTor.DoLI.Senders
{
    public class SenderPlaceholder
    {

        public string Name { get; set; }

        public string KeyWord { get; set; }

        public decimal Width { get; set; }

        public decimal Height { get; set; }

        public decimal HorizontalOffset { get; set; }

        public decimal VerticalOffset { get; set; }
          
    }
}
