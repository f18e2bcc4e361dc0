/*
 * Serializable data record holding an id, four integer counts, and two list fields, one of strings
 * and one of integers, each initialised empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class RecordMapLevel
{
    public string protoId;
    public int waiterLevel;
    public int chefLevel;
    public int adLevel;
    public List<string> dishLevelKey = new List<string>();
    public List<int> dishLevelValue = new List<int>();
    public int tableNumUnlocked;
}
