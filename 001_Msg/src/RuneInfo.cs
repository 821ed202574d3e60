/*
 * Empty class with only a constructor.
 */
using UnityEngine;
using FastBuf;
using Msg;

public class RuneInfo 
{
    public RuneInfo()
    {
    }
}
