using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TordaVik.PowerSupplyBox;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// The power-supply box's jobs against the stand-in box (stubs/bin/powerbox) listening on this
    /// machine's loopback address at the box's port, and the box's error answers they rest on.
    /// </summary>
    public class PowerSupplyBoxTests
    {
        /// <summary>
        /// Channel 3: a 12 V RS232 cable whose gauge draws 12 mA measuring, 0.5 and 0.1 mA in
        /// standby; channel 5: a 24 V two-wire cable.
        /// </summary>
        private const string CABLES = "--cable 3=MUM-CABLE,12,1,0.012,0.0005,0.0001 --cable 5=DAD-CABLE,24,0,0.02,0.001,0.0002";

        private static clPowerSupplyBox Connected()
        {
            clPowerSupplyBox lBox = new clPowerSupplyBox();
            lBox.Initialize("Bench", "127.0.0.1");
            Assert.True(lBox.Connect());
            return lBox;
        }

        /// <summary>
        /// Runs pAction against a stand-in box (stubs/bin/powerbox) holding the CABLES, on an STA
        /// thread where each message box it shows is closed; returns their texts.
        /// </summary>
        private static List<string> AgainstTheBox(Action pAction)
        {
            string lDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(lDir, "stubs/bin/powerbox")))
                lDir = Path.GetDirectoryName(lDir.TrimEnd('/'));
            Process lStandIn = Process.Start(new ProcessStartInfo(Path.Combine(lDir, "stubs/bin/powerbox"), CABLES) { UseShellExecute = false, RedirectStandardOutput = true });
            List<string> lTexts = new List<string>();
            Exception lError = null;
            try
            {
                Assert.StartsWith("listening", lStandIn.StandardOutput.ReadLine());
                Thread lThread = new Thread(() =>
                {
                    System.Windows.Forms.Timer lCloser = new System.Windows.Forms.Timer { Interval = 100 };
                    lCloser.Tick += delegate
                    {
                        foreach (Form lForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                        {
                            lTexts.Add((string)lForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lForm));
                            lForm.Close();
                        }
                    };
                    lCloser.Start();
                    try { pAction(); }
                    catch (Exception lEx) { lError = lEx; }
                    lCloser.Stop();
                });
                lThread.SetApartmentState(ApartmentState.STA);
                lThread.Start();
                lThread.Join();
            }
            finally
            {
                lStandIn.Kill();
                lStandIn.WaitForExit();
            }
            if (lError != null) throw new Exception("Power-supply box test failed", lError);
            return lTexts;
        }

        [Fact]
        public void ConnectsSelectsAChannelAndDisconnects()
        {
            Assert.Empty(AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.IsConnected());
                Assert.True(lBox.SelectChannel(3));
                Assert.True(lBox.Disconnect());
                Assert.False(lBox.IsConnected());

                // Disconnecting released channel 3, which started its gauge: it beeps now.
                clPowerSupplyBoxBeep lBeep;
                Assert.True(Connected().GetBeep(out lBeep));
                Assert.Equal(12f, lBeep.Channels[2].ConsumptionMeasure);
            }));
        }

        [Fact]
        public void ReadsTheCableIdentifierAndTheCableRAMIdentifier()
        {
            Assert.Empty(AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.SelectChannel(3));
                clCableIdentifier lCable;
                Assert.True(lBox.GetCableInformation(out lCable));
                Assert.Equal("MUM-CABLE", lCable.Type.TrimEnd('\0'));
                Assert.Equal(12, lCable.Voltage);
                Assert.Equal(COM_TYPE.COM_TYPE_RS232, lCable.TypeCom);
                Assert.Equal(new[] { 12f, 0.5f, 0.1f }, new[] { lCable.ConsoMeasure, lCable.ConsoStdBy, lCable.ConsoStdBy2 });

                Assert.True(lBox.SelectChannel(5));
                clCableRAMIdentifier lRAM;
                Assert.True(lBox.GetCableRAMInformation(out lRAM));
                Assert.Equal("DAD-CABLE", lRAM.Type.TrimEnd('\0'));
                Assert.Equal(24, lRAM.Voltage);
                Assert.Equal(COM_TYPE.COM_TYPE_2_WIRES, lRAM.TypeCom);
                lBox.Disconnect();
            }));
        }

        [Fact]
        public void WritesTheCableRAMIdentifierAndReadsItBack()
        {
            Assert.Empty(AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.SelectChannel(5));
                clCableRAMIdentifier lWritten = new clCableRAMIdentifier();
                lWritten.GenerateTestValues();
                Assert.True(lBox.SetCableRAMInformation(lWritten));

                clCableRAMIdentifier lRead;
                Assert.True(lBox.GetCableRAMInformation(out lRead));
                Assert.Equal("Type", lRead.Type.TrimEnd('\0'));
                Assert.Equal(4, lRead.Voltage);
                Assert.Equal(COM_TYPE.COM_TYPE_RS232, lRead.TypeCom);
                lBox.Disconnect();
            }));
        }

        [Fact]
        public void ReadsThePhysicalReadings()
        {
            Assert.Empty(AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.SelectChannel(3));
                Assert.True(lBox.SelectChannel(5));
                clPhysicalReadings lReadings;
                Assert.True(lBox.GetPhysicalReadings(out lReadings));

                // 8 inputs, 8 outputs (the first: the selected cable's voltage), then the
                // channels: channel 5 measuring, channel 3 (started on the way) in standby.
                Assert.Equal(63, lReadings.Measures.Length);
                Assert.Equal(24000f, lReadings.Measures[8]);
                Assert.Equal(20f, lReadings.Measures[16 + 4]);
                Assert.Equal(16, lReadings.OrganizedMeasures.Count);
                Assert.Equal(new[] { 0f, 0f, 0.5f, 0f }, lReadings.OrganizedMeasures[4]);
                lBox.Disconnect();
            }));
        }

        [Fact]
        public void ReadsTheBeepsOfTheStartedGauges()
        {
            Assert.Empty(AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.SelectChannel(3));
                Assert.True(lBox.SelectChannel(5));
                clPowerSupplyBoxBeep lBeep;
                Assert.True(lBox.GetBeep(out lBeep));

                Assert.Equal(12, lBeep.Channels.Count);
                Assert.Equal(new[] { 12f, 0.5f, 0.1f }, new[] { lBeep.Channels[2].ConsumptionMeasure, lBeep.Channels[2].StandByMeasure, lBeep.Channels[2].StandBy2Measure });
                Assert.Equal(0f, lBeep.Channels[4].ConsumptionMeasure);
                lBox.Disconnect();
            }));
        }

        /// <summary>
        /// A channel beyond 12 is refused without asking the box; one with no cable is refused by
        /// the box after the previous channel was released. Either way the previous channel stays
        /// the current one, and the next selection goes ahead (the box, parked, answers the release
        /// with "bad parameters", which is let through).
        /// </summary>
        [Theory]
        [InlineData(13, new string[0])]
        [InlineData(7, new[] { "No cable connected on this channel" })]
        public void AFailedSelectionKeepsTheChannelAndTheNextSelectionGoesAhead(int pChannel, string[] pMessages)
        {
            Assert.Equal(pMessages, AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                Assert.True(lBox.SelectChannel(3));
                Assert.False(lBox.SelectChannel((byte)pChannel));
                Assert.True(lBox.SelectChannel(5));
                clCableIdentifier lCable;
                Assert.True(lBox.GetCableInformation(out lCable));
                Assert.Equal("DAD-CABLE", lCable.Type.TrimEnd('\0'));
                lBox.Disconnect();
            }));
        }

        /// <summary>
        /// With no channel selected the box has no cable to answer for: the reads and the write
        /// fail with the box's error shown.
        /// </summary>
        [Theory]
        [InlineData("cable", "Error getting values")]
        [InlineData("ram", "Error getting values")]
        [InlineData("write", "Error setting values")]
        public void WithoutAChannelTheCableCommandsFail(string pCommand, string pMessage)
        {
            Assert.Equal(new[] { pMessage }, AgainstTheBox(() =>
            {
                clPowerSupplyBox lBox = Connected();
                clCableIdentifier lCable;
                clCableRAMIdentifier lRAM;
                Assert.False(pCommand == "cable" ? lBox.GetCableInformation(out lCable)
                           : pCommand == "ram" ? lBox.GetCableRAMInformation(out lRAM)
                           : lBox.SetCableRAMInformation(new clCableRAMIdentifier()));
                lBox.Disconnect();
            }));
        }
    }
}
