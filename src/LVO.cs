/*
 * A serializable record with two strings and an int played count.
 */
using System;

[Serializable]
public class LVO
{
    public string levelname, uname;
    public int played;
}
