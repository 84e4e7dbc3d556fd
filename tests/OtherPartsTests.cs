/*
 * Loads the Test scene and checks its logged 5-by-7 product table, first as one bar-joined line
 * and then row by row, and that the Liner's line follows its end point.
 */
using UnityEngine;
using Xunit;

public class OtherPartsTests : GameTest
{
    [Fact]
    public void TestObLogsMatrixStringAndMatrixReadBack()
    {
        run("scene Test");
        Assert.Equal("0|0|0|0|0|0|0|0|1|2|3|4|5|6|0|2|4|6|8|10|12|0|3|6|9|12|15|18|0|4|8|12|16|20|24", Engine.log[0]);
        Assert.Equal(new[] { " 0 0 0 0 0 0 0", " 0 1 2 3 4 5 6", " 0 2 4 6 8 10 12", " 0 3 6 9 12 15 18", " 0 4 8 12 16 20 24" },
            Engine.log.GetRange(1, 5));
    }

    [Fact]
    public void LinerLineFollowsItsEndPoint()
    {
        run("scene Test");
        var line = find<LineRenderer>("Liner");
        Assert.Equal(new Vector3(3f, 1f, 0f), line.GetPosition(1));
        find<Transform>("endPoint").position = new Vector3(5f, 2f, 0f);
        find<Transform>("startPoint").position = new Vector3(1f, 1f, 0f);
        run("wait 0.1");
        Assert.Equal(new Vector3(5f, 2f, 0f), line.GetPosition(1));
        // Moving startPoint leaves the first position at zero.
        Assert.Equal(Vector3.zero, line.GetPosition(0));
    }
}
