/*
 * Each test builds an empty scene, puts one component (rotation, rotation_point or test) on a
 * fresh object, moves plain objects by hand and runs frames one at a time. It then checks the
 * transforms that the component wrote.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// rotation, rotation_point and test: components that no scene of the game places, put on objects
// through the stand-in.
public class ComponentTests
{
    /// <summary>
    /// The scene builder is swapped for one that builds nothing before loading, so the scene holds
    /// only the three objects made here. The caller must set the component's fields before the
    /// first RunFrame.
    /// </summary>
    private static T Place<T>(out Transform a, out Transform b) where T : MonoBehaviour
    {
        SceneManager.sceneBuilder = name => { };
        SceneManager.Load("components");
        a = new GameObject("a").transform;
        b = new GameObject("b").transform;
        return new GameObject("component").AddComponent<T>();
    }

    [Fact]
    public void RotationTurnsByItsShareOfNinetyDegreesForEachMetreAlongTheCurve()
    {
        rotation turning = Place<rotation>(out Transform start, out Transform end);
        end.position = new Vector3(30, 0, 30);
        turning.wayPointStart = start;
        turning.wayPointEnd = end;
        // The first frame runs with the object 0.3 m behind the start point, so the component sees
        // it before the curve.
        turning.transform.position = new Vector3(-0.3f, 0, 0);
        SceneManager.RunFrame();
        foreach (float x in new[] { 0.2f, 0.7f, 1.3f, 2.4f })
        {
            turning.transform.position = new Vector3(x, 0, 0);
            SceneManager.RunFrame();
            // At 0.7 m past the start the yaw must still be exactly zero, so no turning is allowed
            // yet there.
            if (x == 0.7f)
                Assert.Equal(0f, turning.transform.rotation.y);
        }
        // After the last frame at x 2.4 the yaw must be 3 degrees. Quaternion components are
        // compared to five decimals, and x and z staying 0 means the turn is only about the
        // vertical axis.
        Quaternion expected = Quaternion.Euler(0, 3f, 0);
        Assert.Equal(expected.y, turning.transform.rotation.y, 5);
        Assert.Equal(0f, turning.transform.rotation.x, 5);
        Assert.Equal(0f, turning.transform.rotation.z, 5);
    }

    [Fact]
    public void RotationPointSetsEachCarsRotationToItsOwnWhenTheCarPassesThePoint()
    {
        // The point sits at x 5 with a 90 degree yaw. The first car starts 0.2 m before it and the
        // second car 20 m behind it.
        rotation_point point = Place<rotation_point>(out Transform first, out Transform second);
        point.transform.position = new Vector3(5, 0, 0);
        point.transform.rotation = Quaternion.Euler(0, 90, 0);
        first.position = new Vector3(4.8f, 0, 0);
        second.position = new Vector3(-15, 0, 0);
        point.firstCar = first;
        point.secondCar = second;
        SceneManager.RunFrame();
        // The first car is not yet past the point, so it must keep its rotation.
        Assert.Equal(0f, first.rotation.y);
        first.position = new Vector3(5.3f, 0, 0);
        SceneManager.RunFrame();
        Assert.Equal(point.transform.rotation.y, first.rotation.y, 5);
        // Passing the point turns only the car that passed; the second car is still unrotated.
        Assert.Equal(0f, second.rotation.y);
        second.position = new Vector3(5.4f, 0, 0);
        SceneManager.RunFrame();
        Assert.Equal(point.transform.rotation.y, second.rotation.y, 5);
    }

    [Fact]
    public void TestMovesAlongTheArcBetweenTwoPointsInItsJourneyTime()
    {
        // Game time is reset before the component exists, so the journey is measured from zero.
        Time.time = 0f;
        test mover = Place<test>(out Transform sunrise, out Transform sunset);
        sunrise.position = new Vector3(-10, 0, 0);
        sunset.position = new Vector3(10, 0, 0);
        mover.sunrise = sunrise;
        mover.sunset = sunset;
        mover.journeyTime = 1f;
        SceneManager.RunFrame();
        // With a one second journey, 25 frames must bring the mover about halfway. It should be
        // near x 0 and more than 8 m out in z, which puts the arc on the +z side of the line
        // between the two points.
        for (int i = 0; i < 25; i++)
            SceneManager.RunFrame();
        Assert.True(System.Math.Abs(mover.transform.position.x) < 0.1f);
        Assert.True(mover.transform.position.z > 8f);
        for (int i = 0; i < 25; i++)
            SceneManager.RunFrame();
        // After another 25 frames it must sit on the end point.
        Assert.True(Vector3.Distance(sunset.position, mover.transform.position) < 0.01f);
    }
}
