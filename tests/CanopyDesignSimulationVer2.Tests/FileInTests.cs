/*
 * Checks that FileIn reads a plan folder. Tree rows come from plan.csv after three leading lines,
 * with number, diameter, height, x, y and z in the first six columns. Each row of
 * leafdistribution.csv after its heading gives x, y and z indices and a value for the fld voxel
 * array.
 */
using System.IO;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class FileInTests
    {
        public FileInTests(StandFixture stand)
        {
        }

        [Fact]
        public void ReadsTheTreesAndVoxelsOfAPlan()
        {
            Directory.CreateDirectory(StandFixture.PlanPath + "filein");
            File.WriteAllLines(StandFixture.PlanPath + "filein/plan.csv", new[] { "見出し", "林分", "見出し",
                "7,20.5,15.5,10.25,20.5,1.5,1,1,1,1,1,1,1,1,1,1,1,1,0.3",
                "9,30,12.5,80,60.75,2,1,1,1,1,1,1,1,1,1,1,1,1,0.5" });
            File.WriteAllLines(StandFixture.PlanPath + "filein/leafdistribution.csv", new[] { "見出し", "10,20,30,12", "499,499,299,5" });
            FileIn fileIn = new FileIn("filein");
            Assert.Equal(new[] { 7, 9 }, fileIn.n);
            Assert.Equal(new[] { 20.5, 30 }, fileIn.d);
            // Height and the coordinates come back as float arrays, while the diameter comes back
            // as double.
            Assert.Equal(new[] { 15.5f, 12.5f }, fileIn.h);
            Assert.Equal(new[] { 10.25f, 80f }, fileIn.x);
            Assert.Equal(new[] { 20.5f, 60.75f }, fileIn.y);
            Assert.Equal(new[] { 1.5f, 2f }, fileIn.z);
            Assert.Equal(12, fileIn.fld[10, 20, 30]);
            // The array accepts indices up to 499, 499 and 299.
            Assert.Equal(5, fileIn.fld[499, 499, 299]);
            // A voxel that no row names stays 0.
            Assert.Equal(0, fileIn.fld[10, 20, 31]);
        }
    }
}
