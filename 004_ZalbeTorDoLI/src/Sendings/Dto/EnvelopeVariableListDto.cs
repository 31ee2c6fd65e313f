/*
 * Read form of EnvelopeVariable that exposes a single untyped Value object in place of the four
 * typed slots of EnvelopeVariableInputDto.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.DocumentLayouts;
using System;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapFrom(typeof(EnvelopeVariable))]
    public class EnvelopeVariableListDto
    {
        public short Id { get; set; }
        public DocumentVariableType Type { get; set; }
        public DocumentValueType ValueType { get; set; }
        public string InputFormat { get; set; }
        public Object Value { get; set; }
    }
}
