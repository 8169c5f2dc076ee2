/*
 * Records presses and releases of W, A, S, D and Space as timed events, then replays them by
 * setting shared static key flags. Initialize must come first: it creates the event list, reads
 * the live key state and starts the recording clock. update then appends events stamped with
 * seconds since that start. For replay, loadRecord starts a second clock and each play call
 * applies every event now due.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Recorder : IRecord
{
  public List<data> instructionList;
  /// <summary>
  /// These static flags are shared by every instance; Initialize sets them from the live keyboard
  /// and play overwrites them from recorded events.
  /// </summary>
  public static bool DDown;
  public static bool ADown;
  public static bool SDown;
  public static bool WDown;
  public static bool SpaceDown;

  private float startTime;

  public static float loadTime;
  /// <summary>
  /// Index of the next event to replay; play only moves it forward, and loadRecord leaves it as it
  /// is.
  /// </summary>
  public static int curr;
  private static Dictionary<string, int> c;

  public Recorder()
  {
  }

  public void update()
  {
    GetInput();
  }


  public void play()
  {
    if (curr >= instructionList.Count)
    {
      return;
    }
    // With loadTime 10, an event at 1.5 is skipped when Time.time is 11.4 (elapsed 1.4) and
    // applied at 11.6; several due events apply in list order, so the last one for a key wins.
    while (curr < instructionList.Count && instructionList[curr].time <= Time.time - loadTime)
    {
      switch (instructionList[curr].instruction)
      {
        case "W":
          WDown = instructionList[curr].enable;
          break;
        case "A":
          ADown = instructionList[curr].enable;
          break;
        case "S":
          SDown = instructionList[curr].enable;
          break;
        case "D":
          DDown = instructionList[curr].enable;
          break;
        case "Space":
          SpaceDown = instructionList[curr].enable;
          break;
        default:
          break;
      }
      curr++;
    }
  }

  private float GetElapsedTime()
  {
    return Time.time - startTime;
  }

  private void AddEvent(float time, string key, bool isDown)
  {
    instructionList.Add(new data(time, key, isDown));
  }

  public void loadRecord()
  {
    loadTime = Time.time;
  }

  public void Initialize()
  {
    // Keys already held at start get time-0 events, so replay begins with them pressed.
    instructionList = new List<data>();
    WDown = Input.GetKey(KeyCode.W);
    ADown = Input.GetKey(KeyCode.A);
    SDown = Input.GetKey(KeyCode.S);
    DDown = Input.GetKey(KeyCode.D);
    SpaceDown = Input.GetKey(KeyCode.Space);
    if (WDown)
    {
      AddEvent(0, "W", WDown);
    }
    if (ADown)
    {
      AddEvent(0, "A", ADown);
    }
    if (SDown)
    {
      AddEvent(0, "S", SDown);
    }
    if (DDown)
    {
      AddEvent(0, "D", DDown);
    }
    if (SpaceDown)
    {
      AddEvent(0, "Space", SpaceDown);
    }
    startTime = Time.time;
  }

  private void GetInput()
  {
    // A key pressed and released in one frame records its down event before its up event.
    if (Input.GetKeyDown(KeyCode.W))
    {
      AddEvent(GetElapsedTime() , "W", true);
    }
    if (Input.GetKeyUp(KeyCode.W))
    {
      AddEvent(GetElapsedTime() , "W", false);
    }
    if (Input.GetKeyDown(KeyCode.A))
    {
      AddEvent(GetElapsedTime(), "A", true);
    }
    if (Input.GetKeyUp(KeyCode.A))
    {
      AddEvent(GetElapsedTime(), "A", false);
    }
    if (Input.GetKeyDown(KeyCode.S))
    {
      AddEvent(GetElapsedTime(), "S", true);
    }
    if (Input.GetKeyUp(KeyCode.S))
    {
      AddEvent(GetElapsedTime(), "S", false);
    }
    if (Input.GetKeyDown(KeyCode.D))
    {
      AddEvent(GetElapsedTime(), "D", true);
    }
    if (Input.GetKeyUp(KeyCode.D))
    {
      AddEvent(GetElapsedTime(), "D", false);
    }
    if (Input.GetKeyDown(KeyCode.Space))
    {
      AddEvent(GetElapsedTime(), "Space", true);
    }
    if (Input.GetKeyUp(KeyCode.Space))
    {
      AddEvent(GetElapsedTime(), "Space", false);
    }
  }

  /// <summary>
  /// One recorded change: the seconds since recording began, the key name, and whether it went
  /// down.
  /// </summary>
  public class data
  {
    public float time;
    public bool enable;
    public string instruction;

    public data(float t, string i, bool e)
    {
      time = t;
      instruction = i;
      enable = e;
    }
  }
}
