/*
 * Holds the key string "type" as a compile-time constant.
 */
using enum2int;


public static class MessageStatus
{
    public const string TYPE = "type";
}
