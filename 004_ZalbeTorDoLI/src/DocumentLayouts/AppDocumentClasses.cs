/*
 * Fixed identifiers for two document classes, invoice and payslip, each pairing a constant string
 * Id with short codes for its variables. Codes are numbered per class from 1, so a code only has
 * meaning together with its class.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public static class AppDocumentClasses
    {
        public static class Invoice
        {
            /// <summary>
            /// Constant string identifier of the invoice class, paired with the variable codes
            /// below.
            /// </summary>
            public const string Id = "CBD5ECA2-862E-4B95-9912-E40A6667C5A4";

            public static class Variables
            {
                /// <summary>
                /// Invoice variable codes run without gaps from 1 to 20; the same names in Payslip
                /// carry other numbers, e.g. PostalAddress is 3 here but 2 there.
                /// </summary>
                public const short CustomerNumber = 1;
                public const short Number = 2;
                public const short PostalAddress = 3;
                public const short EmailAddress = 4;
                public const short Date = 5;
                public const short PreTaxAmount = 6;
                public const short TotalAmount = 7;
                public const short NetPayableAmount = 8;
                public const short InvoiceReferenceNumber = 9;
                /// <summary>
                /// Codes 10 to 20 are the Chorus-prefixed fields, placed after the general invoice
                /// fields.
                /// </summary>
                public const short ChorusRecipientDepartmentCode = 10;
                public const short ChorusLegalCommitmentNumber = 11;
                public const short ChorusRecipientSiret = 12;
                public const short ChorusContractType = 13;
                public const short ChorusApproverSiret = 14;
                public const short ChorusApproverName = 15;
                public const short ChorusApproverCounryCode = 16;
                public const short ChorusFactorSiret = 17;
                public const short ChorusFactorName = 18;
                public const short ChorusFactorCountryCode = 19;
                public const short ChorusContractNumber = 20;
            }
        }

        public static class Payslip
        {
            public const string Id = "749FC206-78B4-4C25-9080-32FC1FD67AEB";

            public static class Variables
            {
                /// <summary>
                /// Payslip codes run 1 to 7; only Date shares its number, 5, with the invoice
                /// codes.
                /// </summary>
                public const short RegistrationNumber = 1;
                public const short PostalAddress = 2;
                public const short EmailAddress = 3;
                public const short NIRPP = 4;
                public const short Date = 5;
                public const short LastName = 6;
                public const short FirstName = 7;
            }
        }
    }
}
