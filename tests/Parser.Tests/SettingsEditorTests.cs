/*
 * Checks that SettingsEditor shows the LogAnalyserSettings set as Source and writes edits to Data,
 * which is a separate object. Switching Source refreshes the text boxes. Data keeps the source's
 * other values, and an unset expression reads as empty. The source object itself is expected to
 * stay unchanged.
 */
using System;
using System.Windows.Forms;
using Solrovan.Parser;
using Xunit;

namespace Parser.Tests
{
    public class SettingsEditorTests
    {
        [Fact]
        public void SourceShowsItsValuesAndEditsGoToData()
        {
            SettingsEditor editor = new SettingsEditor();
            TextBox expression = (TextBox)Find(editor, "txtExpression");
            LogAnalyserSettings first = new LogAnalyserSettings { LogFilesDirectory = "/logs", ExcludeExpression = "FIRST" };
            LogAnalyserSettings second = new LogAnalyserSettings { LogFilesDirectory = "/other", ExcludeExpression = "SECOND" };

            editor.Source = first;
            Assert.Equal("FIRST", expression.Text);
            editor.Source = second;
            Assert.Equal("SECOND", expression.Text);
            expression.Text = "edited";

            Assert.Equal("edited", editor.Data.ExcludeExpression);
            Assert.Equal("/other", editor.Data.LogFilesDirectory);
            Assert.Equal("", editor.Data.InformationExpression);
            Assert.Equal("SECOND", second.ExcludeExpression);
        }

        private static Control Find(Control parent, string name)
        {
            // Searches all nested controls and takes the first control with that name; an empty
            // result throws IndexOutOfRangeException.
            return parent.Controls.Find(name, true)[0];
        }
    }
}
