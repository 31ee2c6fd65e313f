/*
 * A batch of mailing requests from one printing, with its name, user and time. PrintingDateTime
 * defaults to the time the batch is created.
 */
using System;
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.Models.Maileva
{
    public class Batch
	{
        public Batch()
        {
            Id = 0;
            PrintingDateTime = DateTime.Now;
            PrintingName = "";
            PrintingUser = "";
            Requests = new List<Request>();
        }

        public int Id { get; set; }
        public DateTime PrintingDateTime { get; set; }
        public string PrintingName { get; set; }
        public string PrintingUser { get; set; }

        public virtual ICollection<Request> Requests { get; set; }
    }
}
