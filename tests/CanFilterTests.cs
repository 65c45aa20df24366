/*
 * Checks that frmCanFilter shows the filter entries of the project it is given and that its OK
 * handler writes the edits back into that same project. Project fills two entries at opposite
 * corners of the FilterInfo array. The dialog runs modally while the callback reads the checkbox
 * and text-box arrays through Field, records what they show, edits several cells and invokes
 * button1_Click. The assertions afterwards read the project that was passed by ref.
 */
using System;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    public class CanFilterTests
    {
        /// <summary>
        /// Entry [0,0] is a standard-ID range and entry [1,9] is an extended ID with an empty ToID,
        /// so both a corner cell and a blank upper bound are covered. Every other entry keeps its
        /// default, which prints as False,False,,.
        /// </summary>
        static CanLineProj Project()
        {
            CanLineProj prj = new CanLineProj();
            prj.FilterInfo[0, 0] = new CanLineProj.FILTER_INFO { Enable = true, ExtID = false, FromID = "100", ToID = "1FF" };
            prj.FilterInfo[1, 9] = new CanLineProj.FILTER_INFO { Enable = true, ExtID = true, FromID = "18FF0000", ToID = "" };
            return prj;
        }

        /// <summary>
        /// Joins the four fields with commas. A null string concatenates as nothing, so an unset ID
        /// and an empty one print the same.
        /// </summary>
        static string Text(CanLineProj.FILTER_INFO f)
        {
            return f.Enable + "," + f.ExtID + "," + f.FromID + "," + f.ToID;
        }

        [Fact]
        public void ShowsTheProjectFiltersAndOkWritesTheEdits()
        {
            CanLineProj prj = Project();
            frmCanFilter dlg = new frmCanFilter(ref prj);
            string shown = null;
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = dlg.ShowDialog(), f =>
            {
                CheckBox[,] en = Field<CheckBox[,]>(f, "chkEnable"), ext = Field<CheckBox[,]>(f, "chkExtID");
                TextBox[,] from = Field<TextBox[,]>(f, "txtFromID"), to = Field<TextBox[,]>(f, "txtToID");
                shown = string.Join("|", en[0, 0].Checked, ext[0, 0].Checked, from[0, 0].Text, to[0, 0].Text,
                    en[1, 9].Checked, ext[1, 9].Checked, from[1, 9].Text, to[1, 9].Text, en[0, 1].Checked, from[0, 1].Text);
                en[0, 0].Checked = false;
                to[1, 9].Text = "18FFFFFF";
                // Entry [0,5] starts blank, so this builds a new filter with no FromID and only an
                // upper bound.
                en[0, 5].Checked = true;
                ext[0, 5].Checked = true;
                to[0, 5].Text = "7";
                f.GetType().GetMethod("button1_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                return true;
            });

            // The last two values show that the untouched entry [0,1] comes up unchecked with an
            // empty From box.
            Assert.Equal("True|False|100|1FF|True|True|18FF0000||False|", shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.True(prj.Edited);
            Assert.Equal("False,False,100,1FF", Text(prj.FilterInfo[0, 0]));
            Assert.Equal("True,True,18FF0000,18FFFFFF", Text(prj.FilterInfo[1, 9]));
            Assert.Equal("True,True,,7", Text(prj.FilterInfo[0, 5]));
            // An entry the dialog never touched must come back with its defaults, so the OK
            // handler must not invent values for blank rows.
            Assert.Equal("False,False,,", Text(prj.FilterInfo[1, 0]));
        }
    }
}
