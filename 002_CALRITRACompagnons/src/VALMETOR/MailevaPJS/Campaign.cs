/*
 * Describes a mailing campaign as a tree of plain classes that XmlSerializer turns into XML and
 * back: the account, then requests, each with senders, a container of recipients with paper and
 * optional digital addresses, and options. Every constructor fills its strings with "" and its
 * lists and child objects with new instances, so a freshly built tree can be filled and serialized
 * without null checks. Only DigitalAddress and DigitalOption start as null, and XmlSerializer
 * writes no element for a null member. ToXml and FromXml both go through one shared serializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CALRITRA.Compagnons.VALMETOR.MailevaPJS
{
    /// <summary>
    /// A Maileva mailing campaign: the account it is sent with and its requests. It is kept as
    /// XML (ToXml / FromXml) in the Attachment of a Maileva request.
    /// </summary>
    public class Campaign
    {
        /// <summary>
        /// Shared by ToXml and FromXml across every instance and call, so the serializer for the
        /// whole tree is built only once.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Campaign));

        public Campaign()
        {
            User = new User();
            Name = "";
            Requests = new List<Request>();
        }

        public User User { get; set; }
        public string Name { get; set; }
        public List<Request> Requests { get; set; }

        /// <summary>
        /// The campaign as XML, in a stream positioned at its start.
        /// </summary>
        public MemoryStream ToXml()
        {
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, this);
            // Rewinding lets the caller read the XML from its first byte; the stream is not
            // disposed here, so the caller owns it.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Expects the bytes of a whole document with Campaign as its root; content the serializer
        /// cannot read makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static Campaign FromXml(byte[] xml)
        {
            using (MemoryStream stream = new MemoryStream(xml))
            {
                return (Campaign)serializer.Deserialize(stream);
            }
        }
    }

    public class User
    {
        public User()
        {
            Login = "";
            Password = "";
        }

        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// One mailing: who sends it, to whom, and its options.
    /// </summary>
    public class Request
    {
        public Request()
        {
            Senders = new List<Sender>();
            RecipientsContainer = new RecipientsContainer();
            Options = new List<object>();
        }

        public List<Sender> Senders { get; set; }
        public RecipientsContainer RecipientsContainer { get; set; }
        /// <summary>
        /// Options is a list of object, and XmlArrayItem makes the serializer write and read each
        /// item as a RequestOption element.
        /// </summary>
        [XmlArrayItem(typeof(RequestOption))]
        public List<object> Options { get; set; }
    }

    public class Sender
    {
        public Sender()
        {
            PaperAddress = new PaperAddress();
        }

        public PaperAddress PaperAddress { get; set; }
    }

    public class RecipientsContainer
    {
        public RecipientsContainer()
        {
            Recipients = new List<Recipient>();
        }

        public List<Recipient> Recipients { get; set; }
    }

    public class Recipient
    {
        public Recipient()
        {
            TrackId = "";
            PaperAddress = new PaperAddress();
            // No digital address unless the recipient is reached digitally.
            DigitalAddress = null;
        }

        public string TrackId { get; set; }
        public PaperAddress PaperAddress { get; set; }
        public DigitalAddress DigitalAddress { get; set; }
    }

    public class PaperAddress
    {
        public PaperAddress()
        {
            AddressLines = new AddressLines();
            Country = "";
            CountryCode = "";
        }

        /// <summary>
        /// The six lines start as empty strings, so all six are written as elements even when a
        /// recipient uses fewer.
        /// </summary>
        public AddressLines AddressLines { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
    }

    public class AddressLines
    {
        public AddressLines()
        {
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            AddressLine5 = "";
            AddressLine6 = "";
        }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string AddressLine5 { get; set; }
        public string AddressLine6 { get; set; }
    }

    public class DigitalAddress
    {
        public DigitalAddress()
        {
            Identifier = "";
            FirstName = "";
            LastName = "";
        }

        public string Identifier { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class RequestOption
    {
        public RequestOption()
        {
            // Only digital mailings carry a digital option.
            DigitalOption = null;
        }

        public DigitalOption DigitalOption { get; set; }
    }

    public class DigitalOption
    {
        public DigitalOption()
        {
            FoldOption = new FoldOption();
        }

        public FoldOption FoldOption { get; set; }
    }

    public class FoldOption
    {
        public FoldOption()
        {
            DepositTitle = "";
        }

        public string DepositTitle { get; set; }
    }
}
