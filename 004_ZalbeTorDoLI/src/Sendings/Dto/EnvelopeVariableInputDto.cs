/*
 * Value of one variable for an envelope, mapped onto EnvelopeVariable. The value sits in one of
 * four typed slots: StringValue, DateValue, IntegerValue or FloatValue.
 */
using Abp.AutoMapper;
using System;
using ZalbeTor.DoLI.DocumentLayouts;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapTo(typeof(EnvelopeVariable))]
    public class EnvelopeVariableInputDto
    {
        public short Id { get; set; }
        public DocumentVariableType Type { get; set; }
        public DocumentValueType ValueType { get; set; }
        public string InputFormat { get; set; }
        public string StringValue { get; set; }
        public DateTime? DateValue { get; set; }
        public int? IntegerValue { get; set; }
        public float? FloatValue { get; set; }
    }
}
