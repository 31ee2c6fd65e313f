/*
 * Read model of one envelope form field, with its Key, a ValueType string and an untyped Value
 * object.
 */
using Abp.AutoMapper;
using System;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapFrom(typeof(EnvelopeFormField))]
    public class EnvelopeFormFieldListDto
    {
        public string Key { get; set; }
        public string ValueType { get; set; }
        public Object Value { get; set; }
    }
}
