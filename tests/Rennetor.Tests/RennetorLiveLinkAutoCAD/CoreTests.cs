/*
 * Runs the AutoCAD live-link pieces one at a time: the help command opening a page under the
 * configured doc root, ParameterConverter turning solver values into expressions with the
 * drawing's angular unit, which dialog rows may be selected, and ParameterSelectionResolver
 * merging a confirmed pick. Only the help test needs the shared AutoCAD session, which
 * AutoCADSession.NewDrawing starts on first use; the other tests build their objects directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AutoCADHost;
using RallaVik;
using Rennetor.LiveLink.AutoCAD;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Xunit;

namespace Rennetor.Tests.AutoCAD
{
    public class CoreTests
    {
        [Fact]
        public void HelpCommand_OpensTheHelpdeskPage()
        {
            // NewDrawing reads MenusAfterLoad first, so if no earlier test did, this also starts
            // the shared session and loads the plug-in.
            AutoCADSession.NewDrawing("help");
            // An installed documentation whose helpdesk page, run as a program, records that it was opened.
            string docs = Path.Combine(AutoCADSession.Work, "doc");
            string page = Path.Combine(Directory.CreateDirectory(Path.Combine(docs, "html", "rennetor")).FullName, "helpdesk.htm");
            // The page is a shell script that writes its own path ($0) to a sibling ".opened"
            // file, so running it leaves a record of which page was opened.
            File.WriteAllText(page, "#!/bin/sh\necho \"$0\" > " + page + ".opened\n");
            // Without the execute bit the page could not run as a program and no marker would
            // appear.
            Process.Start("chmod", "+x " + page).WaitForExit();
            SystemUtil.SetProperty("cs.client.docroot", docs);
            try
            {
                Program.RunCommand("CMPH_HELP");
            }
            finally
            {
                // Cleared in finally so later tests never see this doc root, even when the command
                // throws.
                SystemUtil.ClearProperty("cs.client.docroot");
            }
            // The page runs as a separate process, so the marker can appear late; this polls up to
            // 100 times at 100 ms (about 10 s), and the read below fails if it never appears.
            for (int i = 0; i < 100 && !File.Exists(page + ".opened"); i++)
                System.Threading.Thread.Sleep(100);
            // Trim drops the newline that echo appends.
            Assert.Equal(page, File.ReadAllText(page + ".opened").Trim());
        }

        [Fact]
        public void SolverValues_GetTheDrawingsAngularUnitSuffixes()
        {
            var converter = new ParameterConverter();
            // New values are matched to these by Name and take each parameter's unit: 45.5 in
            // degrees-minutes-seconds becomes 45d30'0" (0.5 degree is 30 minutes), 30.25 for
            // surveyors becomes N30d15'0"E with the current expression's bearing letters around
            // it, and decimal degrees get no suffix.
            var current = new[]
            {
                new ConstraintParameter { Name = "g", AutocadUnit = "gradians", AutocadExpression = "10g" },
                new ConstraintParameter { Name = "r", AutocadUnit = "radians", AutocadExpression = "1r" },
                new ConstraintParameter { Name = "a", AutocadUnit = "degrees-minutes-seconds", AutocadExpression = "1d" },
                new ConstraintParameter { Name = "s", AutocadUnit = "surveyors units", AutocadExpression = "N10d0'0\"E" },
                new ConstraintParameter { Name = "d", AutocadUnit = "decimal degrees", AutocadExpression = "10" },
            };
            List<IParameterEntity> values = converter.ToAutocadExpression(current,
                converter.ToParameterEntityList(new[] { "g", "r", "a", "s", "d" }, new[] { "50", "1.5", "45.5", "30.25", "12.34567" }));
            Assert.Equal(new[] { "50g", "1.5r", "45d30'0\"", "N30d15'0\"E", "12.34567" }, values.Select(x => x.AutocadExpression));
            // The rounded form keeps four decimals: 12.34567 gives 12.3457.
            Assert.Equal("12.3457", ((ConstraintParameter)values[4]).RoundedExpression);
            // A value that is an expression and not a number makes the conversion throw.
            Assert.Throws<FormatException>(() => converter.ToParameterEntityList(new[] { "d" }, new[] { "d1*2" }));
        }

        [Fact]
        public void DialogRows_OnlyPlainNumbersCanBeSelected()
        {
            var rows = new ParameterConverter().ToConstraintParameterList(new IParameterEntity[]
            {
                new ConstraintParameter { Name = "d1", RennetorExpression = "25.4" },
                new ConstraintParameter { Name = "h", RennetorExpression = "d1*2" },
            });
            // The plain number 25.4 can be selected; the expression d1*2 cannot.
            Assert.Equal(new[] { true, false }, rows.Select(x => x.IsSelectableForTransfer));
        }

        [Fact]
        public void Selection_MergesTheConfirmedPickAndAddsTheSolversNames()
        {
            var resolver = new ParameterSelectionResolver();
            var confirmed = new Dictionary<string, IEnumerable<IParameterEntity>>
            {
                { "a.dwg", new[] { new ConstraintParameter { Name = "d1", IsSelectedForTransfer = true } } }
            };
            var parameters = new IParameterEntity[]
            {
                new ConstraintParameter { Name = "w", IsUserParameter = true, IsSelectableForTransfer = true },
                new ConstraintParameter { Name = "d2", IsSelectableForTransfer = true },
                new ConstraintParameter { Name = "d1", IsSelectableForTransfer = true },
            };
            // The pick confirmed for a.dwg is laid over the drawing's parameters, and the result
            // comes back ordered by name.
            List<IParameterEntity> merged = resolver.MergeSelection("a.dwg", confirmed, parameters).ToList();
            Assert.Equal(new[] { "d1", "d2", "w" }, merged.Select(x => x.Name));
            // Only d1, confirmed for a.dwg, is selected; w is selectable and a user parameter but
            // was never picked.
            Assert.Equal(new[] { true, false, false }, merged.Select(x => x.IsSelectedForTransfer));
            // With no confirmed pick for the drawing, the very same list instance is returned.
            Assert.Same(parameters, resolver.MergeSelection("b.dwg", confirmed, parameters));

            // The result is the selected d1 plus the named w; d2, neither selected nor named, is
            // left out, and nosuch, absent from the list, adds nothing.
            Assert.Equal(new[] { "d1", "w" }, resolver.AddRennetorSpecifiedParameters(merged, new[] { "w", "nosuch" }).Select(x => x.Name));
        }
    }
}
