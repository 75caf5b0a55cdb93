/*
 * Tests the classification of log records. A StringFilterGroup is built from exclude, error,
 * warning and information expressions, and it maps a record string to a MessagesType. A
 * PolishNotationCondition evaluates one keyword expression, built from & and | and brackets, to
 * Yes, No or Error. Bracket mistakes are expected to build filters that answer Error without
 * writing to the journal. An expression that cannot be evaluated throws from a bare condition, but
 * StringFilter turns it into Error plus a fatal journal message.
 */
using System;
using System.Collections.Generic;
using Solrovan.Parser;
using Xunit;

namespace Parser.Tests
{
    public class ExpressionTests
    {
        [Fact]
        public void GroupClassifiesRecords()
        {
            // The cases imply the argument order: exclude, error, warning, information, then a
            // journal callback. "skip error" matches both the exclude and the error keyword and
            // comes out Exclude, so exclude is checked first.
            StringFilterGroup group = new StringFilterGroup("skip", "error", "warn", "ok", null);

            Assert.Equal(MessagesType.Exclude, group.Result("skip error"));
            // Keywords are expected to match regardless of case: "error" finds "ERROR".
            Assert.Equal(MessagesType.Error, group.Result("ERROR here"));
            Assert.Equal(MessagesType.Information, group.Result("ok"));
            Assert.Equal(MessagesType.Unknown, group.Result("zzz"));
            // A group missing some filters still classifies.
            Assert.Equal(MessagesType.Warning, new StringFilterGroup(null, null, new StringFilter(MessagesType.Warning, null, "warn"), null).Result("warn"));
        }

        /// <summary>
        /// "a&amp;b|c" on "c" is expected to give No, so the unbracketed form does not group as
        /// (a&amp;b)|c. A keyword may hold spaces: "file not found" is found inside "disk: File Not
        /// Found". An empty expression matches any record.
        /// </summary>
        [Theory]
        [InlineData("(a&b)|c", "C", StringFilterResult.Yes)]
        [InlineData("(a&b)|c", "a", StringFilterResult.No)]
        [InlineData("file not found & disk", "disk: File Not Found", StringFilterResult.Yes)]
        [InlineData("a&b|c", "c", StringFilterResult.No)]
        [InlineData("((+&-)|+)", "", StringFilterResult.Yes)]
        [InlineData("", "anything", StringFilterResult.Yes)]
        public void KeywordExpressions(string expression, string record, StringFilterResult expected)
        {
            Assert.Equal(expected, new PolishNotationCondition(expression).ExpResult(record));
        }

        [Theory]
        [InlineData("(a)(b)")]
        [InlineData("disk&(full")]
        [InlineData("warn)|disk")]
        public void BracketMistakesBuildFiltersThatAnswerError(string expression)
        {
            List<JurnalMessage> journal = new List<JurnalMessage>();
            // The group's error filter gets the faulty expression, but the warning filter still
            // decides "warn disk error". A filter that answers Error therefore counts as no match,
            // and nothing is journaled.
            StringFilterGroup group = new StringFilterGroup("", expression, "warn", "", journal.Add);

            Assert.Equal(StringFilterResult.Error, group.ErrorExp.ExpResult("disk full error fatal"));
            Assert.Equal(StringFilterResult.Error, new PolishNotationCondition(expression).ExpResult("a b"));
            Assert.Equal(MessagesType.Warning, group.Result("warn disk error"));
            Assert.Empty(journal);
        }

        [Fact]
        public void MalformedFilterGivesErrorAndFatalJournalMessage()
        {
            List<JurnalMessage> journal = new List<JurnalMessage>();
            // The filter is built with only its type and journal, and its expression is set
            // afterwards.
            StringFilter filter = new StringFilter(MessagesType.Exclude, journal.Add);
            filter.Expression = "a&";

            // The dangling "&" makes the bare condition throw. The StringFilter wraps the same
            // failure as Error and journals a fatal message that names its type ("for Exclude").
            Assert.ThrowsAny<Exception>(() => new PolishNotationCondition("a&").ExpResult("a"));
            Assert.Equal(StringFilterResult.Error, filter.ExpResult("a"));
            Assert.True(journal[journal.Count - 1].Fatal);
            Assert.Contains("for Exclude", journal[journal.Count - 1].Message);
        }
    }
}
