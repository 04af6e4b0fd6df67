/*
 * Checks BootLoadOptionReader against a temporary variables file: options come out in BootOrder
 * sequence, hex numbers are parsed, and an order entry without a Boot#### line is dropped.
 */
using System.IO;
using Firmware;
using Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption;
using Xunit;

namespace BiosSetupConsole.Tests
{
    public class BootLoadOptionReaderTests
    {
        [Fact]
        public void ReadsTheOptionsInBootOrderAndSkipsAnEntryWithNoOption()
        {
            string filePath = Path.GetTempFileName();

            try
            {
                // BootOrder is hex, so 0010 is option 16; 0005 has no Boot0005 line, so the reader
                // skips it.
                File.WriteAllLines(filePath, new[]
                {
                    "# boot variables",
                    "BootOrder=0010,0005,0000",
                    "Boot0000=HardDisk;Windows Boot Manager",
                    "Boot0010=USB;UEFI: USB Flash Drive"
                });

                var options = BootLoadOptionReader.Read(new FirmwareVariables(filePath));

                // Three order entries minus the skipped 0005 leave two options.
                Assert.Equal(2, options.Count);
                Assert.Equal(new object[] { 0, 0x10, "USB", "UEFI: USB Flash Drive" },
                             new object[] { options[0].SequenceNumber, options[0].GroupNumber, options[0].Type, options[0].Description });
                // SequenceNumber counts kept options, so Boot0000 gets 1, not 2.
                Assert.Equal(new object[] { 1, 0, "HardDisk", "Windows Boot Manager" },
                             new object[] { options[1].SequenceNumber, options[1].GroupNumber, options[1].Type, options[1].Description });
            }

            finally
            {
                File.Delete(filePath);
            }
        }
    }
}
