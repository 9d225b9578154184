/*
 * Binary tags for SimpleJSON node kinds, numbered from 1, not 0.
 */
using System;

namespace SimpleJSON {
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
