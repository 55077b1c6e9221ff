/*
 * Groups one MovadianHeader with its body rows and payment rows. Neither list is created here, so
 * both stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace MoadianApplication.Models
{
    public class MovadianInsertModel
    {
        public MovadianHeader MovadianHeader { get; set; }

        public List<MovadianBody> MovadianBodies { get; set; }

        public List<MovadianPayment> MovadianPayments { get; set; }
    }
}
