/*
 * Checks two small input rules. Each paged and sorted query input fills in its own default sort
 * only when the given sort is null or empty. Each form field type turns into its enum name, and a
 * value outside the enum gives a fixed error text.
 */
using System;
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using Xunit;
using ZalbeTor.DoLI.DocumentLayouts.Dto;
using ZalbeTor.DoLI.Recipients.Dto;
using ZalbeTor.DoLI.Senders.Dto;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.Sendings.Dto;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Tests
{
    public class NormalizeTests
    {
        public static TheoryData<Type, string> Inputs => new TheoryData<Type, string>
        {
            { typeof(GetDocumentLayoutsInput), "Name" },
            { typeof(GetRecipientsInput), "User.Name,User.Surname" },
            { typeof(GetSenderOperatorsInput), "User.Surname, User.Name" },
            { typeof(GetSenderServicesInput), "SendingsService.Name" },
            { typeof(GetSendersInput), "Name" },
            { typeof(GetSendersUsersInput), "Surname, Name" },
            { typeof(EnvelopesSearchCriteria), "Id" },
            { typeof(GetSendingsInput), "CreationTime Desc" },
            { typeof(GetChorusDepartmentsInput), "Code" },
            { typeof(GetChorusStructuresInput), "Name" },
            { typeof(GetSendingsServicesInput), "Name" },
        };

        [Theory, MemberData(nameof(Inputs))]
        public void Normalize_FillsTheDefaultSortOnlyWhenNoneIsGiven(Type type, string defaultSorting)
        {
            // Each input type is tried with null, with empty and with an explicit sort, and an
            // explicit sort must come back unchanged.
            foreach (var (given, expected) in new[] { (null, defaultSorting), ("", defaultSorting), ("Name Desc", "Name Desc") })
            {
                // A fresh instance for each case keeps one case's normalized sort from feeding
                // into the next.
                var input = (PagedAndSortedResultRequestDto)Activator.CreateInstance(type);
                input.Sorting = given;
                ((IShouldNormalize)input).Normalize();
                Assert.Equal(expected, input.Sorting);
            }
        }

        [Fact]
        public void GetString_NamesEachFormFieldTypeAndErrorOutsideThem()
        {
            foreach (FormFieldType type in Enum.GetValues<FormFieldType>())
                Assert.Equal(type.ToString(), type.GetString());
            // Casting 99 yields a value that is not a declared member, so this line covers the
            // fallback text.
            Assert.Equal("ERROR", ((FormFieldType)99).GetString());
        }
    }
}
