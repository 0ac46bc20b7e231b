/*
 * Reports a fixed SDK version string through the Number override of its Version base.
 */
using System;

public class MoPubSDKVersion : Version
{
    const string _number = "5.4.1";

    public override string Number
    {
        get
        {
            return _number;
        }
    }
}
