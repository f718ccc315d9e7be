/*
 * Declares a single action run against a file name, reporting success as a Boolean.
 */
using System;

namespace End.Lion
{
    public interface IAction
    {
        Boolean DoAction(String fileName);
    }
}
