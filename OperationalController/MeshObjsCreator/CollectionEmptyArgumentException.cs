/*
 * Defines a serializable exception whose three constructors only forward an optional message and
 * inner exception to Exception, adding no state of its own.
 */
using System;

namespace OperationalController.MeshObjsCreator;

[Serializable]
public class CollectionEmptyArgumentException : Exception
{
    public CollectionEmptyArgumentException()
    {
    }

    public CollectionEmptyArgumentException(string message) : base(message)
    {
    }

    public CollectionEmptyArgumentException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
