using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// Starts a scene the way the example does, with the output kept and the draws fixed.
static class Play
{
    public static StringWriter Start(string scene, int seed = 0)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Start(scene);
        UnityEngine.Random.InitState(seed);
        return output;
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static object Field(object component, string name)
    {
        return component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(component);
    }

    // Frame by frame, with no key, until done or the seconds run out.
    public static void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Program.Line("");
        }
    }

    // The house caught by a thief put on it, as thiefLottery puts its thieves.
    public static void ThiefOnHouse()
    {
        var house = GameObject.Find("House").transform.position;
        UnityEngine.Object.Instantiate(Find<thiefLottery>("ThiefGenerater").prefabEnemy, house, Quaternion.identity);
        Program.Line("");
    }
}
