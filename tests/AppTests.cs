/*
 * Drives the whole program through its windows. Each test starts it with Ui.Run and a list of
 * steps, opens or saves meter files written to a private temp folder, or feeds download records
 * straight into the Datalogger window. It then checks the grid cells, column headers, chart curves
 * and message texts that result. Steps return false while the awaited window or state is not there
 * yet, and true once done. The ui collection keeps these tests from running in parallel, since
 * they share one display and the static settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DT_171H;
using DT_171H.data;
using Xunit;

namespace DT852.Tests
{
    /// <summary>
    /// The Datalogger window's jobs, run from the program's start under the display.
    /// </summary>
    [Collection("ui")]
    public class AppTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder, and the
        /// Guid keeps the name unique.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dt852-" + Guid.NewGuid().ToString("N"));

        public AppTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // temp_sort is process-wide and the unit theory changes it; setting it back to 0 keeps
            // later tests on the "ssd" row and (C) headers that DownloadedRecordsFillGridAndChart
            // asserts.
            DT852.Properties.Settings.Default.temp_sort = 0;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Serializes the rows with BinaryFormatter in the ClassSerialize shape that Open reads
        /// back. DataNum counts every row, the unit row included, and DataTime is left null.
        /// </summary>
        private string MeterFile(string name, params string[][] rows)
        {
            string path = Path.Combine(dir, name);
            ClassSerialize cdata = new ClassSerialize { DataContent = rows.ToList(), DataNum = rows.Length };
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                new BinaryFormatter().Serialize(file, cdata);
            }
            return path;
        }

        private string SampleFile()
        {
            // The first row is the unit row. The first record's T2 of -300.0 is shown as OL in the
            // grid, while the chart keeps it as -300.
            return MeterFile("sample.IMTR", new[] { "hsd" },
                new[] { "1", "20.5", "-300.0", "12/18/2026 10:00:00" },
                new[] { "2", "21.5", "22.0", "12/18/2026 10:00:01" });
        }

        private static DataGridView Grid
        {
            get { return Ui.Datalogger.dataGridView2; }
        }

        private static double[] Ys(ZedGraph.CurveItem curve)
        {
            return Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y).ToArray();
        }

        private static bool Opened(int rows)
        {
            // An open counts as finished once the progress window titled "Opening..." has closed
            // and the grid holds the given number of rows.
            return Ui.Top("Opening...") == null && Grid.Rows.Count == rows;
        }

        [Fact]
        public void StartShowsTheDataloggerWindow()
        {
            Ui.Run(new string[0], () =>
            {
                RealTimeForm form = Ui.Datalogger;
                Assert.True(form.Visible);
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal("Download/Open", tabs.TabPages[0].Text);
                Assert.Equal(new[] { "Number", "T1", "T2", "Time" }, Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.True(form.userControl_Chart2.zedGraphControl_chart.Visible);
                return true;
            });
        }

        [Fact]
        public void FileOpenShowsRowsUnitsOverrangeAndCurves()
        {
            string path = SampleFile();
            // The third FileDialog argument is the same index that the save test uses, 0 for a
            // meter file and 1 for a CSV.
            Ui.Run(new string[0],
                () => Ui.Menu("&Open"),
                Ui.FileDialog("Open Meter Files", path, 0, "Open"),
                () => Opened(2),
                () =>
                {
                    // An "hsd" unit row gives (F) headers, against the (C) headers for the "ssd"
                    // rows in the download test.
                    Assert.Equal("T.1(F)", Grid.Columns[1].HeaderText);
                    Assert.Equal("T.2(F)", Grid.Columns[2].HeaderText);
                    Assert.Equal(new object[] { "1", "20.5", "OL", "12/18/2026 10:00:00" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    var pane = Ui.Datalogger.userControl_Chart2.zedGraphControl_chart.GraphPane;
                    Assert.Equal("Datalogger Graph", pane.Title.Text);
                    Assert.Equal(new[] { "T1", "T2" }, pane.CurveList.Select(c => c.Label.Text));
                    Assert.Equal(new[] { 20.5, 21.5 }, Ys(pane.CurveList[0]));
                    Assert.Equal(new[] { -300.0, 22.0 }, Ys(pane.CurveList[1]));
                    return true;
                });
        }

        [Fact]
        public void FileOpenOfAnotherFileSaysFormatError()
        {
            // Plain text under the meter extension cannot be read as a ClassSerialize, so the
            // window reports a format error.
            string path = Path.Combine(dir, "notes.IMTR");
            File.WriteAllText(path, "no meter file");
            Ui.Run(new string[0],
                () => Ui.Menu("&Open"),
                Ui.FileDialog("Open Meter Files", path, 0, "Open"),
                Ui.Message(t => t == "Files format error!"));
        }

        [Fact]
        public void CommandLineOpensTheFileAtStart()
        {
            // The first argument reaches RealTimeForm.StartRunOpenFile when the main window is
            // first shown, with no menu click.
            Ui.Run(new[] { SampleFile() },
                () => Opened(2),
                () =>
                {
                    Assert.Equal(new object[] { "2", "21.5", "22.0", "12/18/2026 10:00:01" }, Grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    Assert.Equal(new[] { 20.5, 21.5 }, Ys(Ui.Datalogger.userControl_Chart2.zedGraphControl_chart.GraphPane.CurveList[0]));
                    return true;
                });
        }

        [Fact]
        public void CommandLineWithAMissingFileSaysTheError()
        {
            string path = Path.Combine(dir, "missing.IMTR");
            // A path that does not exist is still passed on, and the message must name it.
            Ui.Run(new[] { path }, Ui.Message(t => t.Contains(path)));
        }

        [Fact]
        public void SaveWritesAMeterFileThatOpensAgainAndACsv()
        {
            string meter = Path.Combine(dir, "saved.IMTR");
            string csv = Path.Combine(dir, "saved.CSV");
            // Both saves use this dialog title; the file type index decides whether a meter file
            // or a CSV is written.
            const string title = "Save path of the file to be exported";
            // After the first save, the next step waits until the meter file exists and its dialog
            // is gone before the second Save opens another dialog.
            Ui.Run(new[] { SampleFile() },
                () => Opened(2),
                () => Ui.Menu("&Save"),
                Ui.FileDialog(title, meter, 0, "Save"),
                () => File.Exists(meter) && Ui.Top(title) == null,
                () => Ui.Menu("&Save"),
                Ui.FileDialog(title, csv, 1, "Save"),
                Ui.Message(t => t == "Data has been exported to：" + csv));
            // The CSV writes the overrange T2 as OL, the same as the grid shows it.
            Assert.Equal(new[] { "Number,T.1(C),T.2(C),Time", "1,20.5,OL,12/18/2026 10:00:00", "2,21.5,22.0,12/18/2026 10:00:01" }, File.ReadAllLines(csv));

            File.Delete(csv);
            // A second program start reads the saved meter file back and checks that the unit row
            // and the OL cell come out as they went in.
            Ui.Run(new[] { meter },
                () => Opened(2),
                () =>
                {
                    Assert.Equal(new[] { "hsd" }, Ui.Datalogger.dataList[0]);
                    Assert.Equal(new object[] { "1", "20.5", "OL", "12/18/2026 10:00:00" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    return true;
                });
        }

        [Fact]
        public void SaveOfAnEmptyGridSaysNotSaved()
        {
            // With no file opened and nothing downloaded, Save answers with a message instead of a
            // dialog.
            Ui.Run(new string[0],
                () => Ui.Menu("&Save"),
                Ui.Message(t => t == "Data is not saved!"));
        }

        [Fact]
        public void DownloadedRecordsFillGridAndChart()
        {
            Ui.Run(new string[0], () =>
            {
                RealTimeForm form = Ui.Datalogger;
                // With isfirstDownload true, the first record assigned to downData puts the "ssd"
                // unit row at dataList[0] ahead of it; the second record goes in with the flag
                // false.
                form.isfirstDownload = true;
                form.downData = new[] { "1", "-300.0", "25.5", "12/18/2026 10:00:00" };
                form.isfirstDownload = false;
                form.downData = new[] { "2", "20.0", "2000", "12/18/2026 10:00:01" };
                Assert.Equal(new[] { "ssd" }, form.dataList[0]);
                // T1 of -300.0 in the first record and T2 of 2000 in the second both display as
                // OL, while the live chart keeps the raw -300.0.
                Assert.Equal(new object[] { "1", "OL", "25.5" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value));
                Assert.Equal("OL", Grid.Rows[1].Cells[2].Value);
                Assert.Equal("T.1(C)", Grid.Columns[1].HeaderText);
                var pane = form.userControl_Chart2.zedGraphControl_chart.GraphPane;
                Assert.Equal(new[] { -300.0, 20.0 }, Ys(pane.CurveList[0]));

                // resetDownload empties the curve list. ReUpdateGraphe rebuilds T1 and T2 from the
                // data, and the rebuilt T2 holds -300.0 where the record had 2000.
                form.resetDownload();
                Assert.Empty(pane.CurveList);
                form.ReUpdateGraphe();
                Assert.Equal(new[] { "T1", "T2" }, pane.CurveList.Select(c => c.Label.Text));
                Assert.Equal(new[] { 25.5, -300.0 }, Ys(pane.CurveList[1]));
                return true;
            });
        }

        [Theory]
        [InlineData(1, "hsd", "-508.0", "3632", "F", "°F", -508)]
        [InlineData(2, "kew", "-26.85", "2273.15", "K", "K", -300)]
        public void UnitSettingSteersUnitRowLimitsAndTitles(int sort, string unitRow, string low, string high, string unit, string axisUnit, double olPoint)
        {
            // The unit is set before the program starts, and Dispose puts it back to 0. Unit 1
            // gives an "hsd" row with (F) and °F titles; unit 2 gives a "kew" row with (K).
            DT852.Properties.Settings.Default.temp_sort = sort;
            Ui.Run(new string[0], () =>
            {
                RealTimeForm form = Ui.Datalogger;
                form.isfirstDownload = true;
                form.downData = new[] { "1", low, high, "12/18/2026 10:00:00" };
                Assert.Equal(new[] { unitRow }, form.dataList[0]);
                // Under either unit, both given values show as OL. The chart point for the low T1
                // is olPoint: -508 in °F and -300 in K.
                Assert.Equal(new object[] { "OL", "OL" }, new[] { Grid.Rows[0].Cells[1].Value, Grid.Rows[0].Cells[2].Value });
                Assert.Equal("T.2(" + unit + ")", Grid.Columns[2].HeaderText);
                var pane = form.userControl_Chart2.zedGraphControl_chart.GraphPane;
                Assert.Equal("Temperature T1(" + axisUnit + ")", pane.YAxis.Title.Text);
                Assert.Equal(olPoint, pane.CurveList[0].Points[0].Y);
                return true;
            });
        }

        private static bool ClickClear()
        {
            ToolStripMenuItem clear = Grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Clear(&D)");
            Assert.Equal(Keys.Delete, clear.ShortcutKeys);
            // The click is posted with BeginInvoke so this step returns before the confirmation
            // box opens; a direct PerformClick would not return until that modal box closed.
            Grid.BeginInvoke((MethodInvoker)(() => clear.PerformClick()));
            return true;
        }

        [Fact]
        public void ClearOnTheGridEmptiesTheRecordedDataOnlyWhenConfirmed()
        {
            const string question = "Do you deleted  the recode data?";
            Ui.Run(new[] { SampleFile() },
                () => Opened(2),
                ClickClear,
                Ui.Message(t => t == question, "No"),
                () =>
                {
                    // Waits for the box titled "delete recode" to close after No. Three entries,
                    // the unit row and two records, show that nothing was removed.
                    if (Ui.Top("delete recode") != null) return false;
                    Assert.Equal(3, Ui.Datalogger.dataList.Count);
                    // Clears again; this time Yes empties dataList completely, unit row included.
                    return ClickClear();
                },
                Ui.Message(t => t == question, "Yes"),
                () => Ui.Datalogger.dataList.Count == 0);
        }

        [Fact]
        public void CancelStopsTheOpening()
        {
            // A unit row plus 300 records, so that the opening is still running when Cancel is
            // pressed.
            var rows = new List<string[]> { new[] { "ssd" } };
            for (int i = 1; i <= 300; i++)
            {
                rows.Add(new[] { i.ToString(), "20.0", "21.0", "12/18/2026 10:00:00" });
            }
            string path = MeterFile("long.IMTR", rows.ToArray());
            int shown = 0;
            // MaxValue makes DateTime.Now - closed negative, so the waiting step stays false until
            // the step after Cancel records the closing time.
            DateTime closed = DateTime.MaxValue;
            Ui.Run(new string[0],
                () => Ui.Menu("&Open"),
                Ui.FileDialog("Open Meter Files", path, 0, "Open"),
                () =>
                {
                    Form opening = Ui.Top("Opening...");
                    if (opening == null) return false;
                    // Ui.Click presses Cancel, which raises Cancel_Process_Event and closes the
                    // progress window.
                    Ui.Click(opening, "Cancel");
                    return true;
                },
                () =>
                {
                    if (Ui.Top("Opening...") != null) return false;
                    shown = Grid.Rows.Count;
                    closed = DateTime.Now;
                    return true;
                },
                () => DateTime.Now - closed > TimeSpan.FromSeconds(1),
                () =>
                {
                    // A count between 1 and 299 shows the open stopped part way. The count being
                    // the same a second after closing shows no rows were added later.
                    Assert.InRange(shown, 1, 299);
                    Assert.Equal(shown, Grid.Rows.Count);
                    return true;
                });
        }
    }
}
