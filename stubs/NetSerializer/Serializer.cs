// Stand-in for the NetSerializer library: Initialize / Serialize / Deserialize over the
// framework's BinaryFormatter, which writes the whole object graph. Not the real library.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NetSerializer
{
    public static class Serializer
    {
        static Type[] roots = new Type[0];

        // The types whose objects may be handed to Serialize.
        public static void Initialize(Type[] rootTypes)
        {
            roots = rootTypes;
        }

        public static void Serialize(Stream stream, object ob)
        {
            if (Array.IndexOf(roots, ob.GetType()) < 0)
                throw new ArgumentException("Type not given to Initialize: " + ob.GetType());
            new BinaryFormatter().Serialize(stream, ob);
        }

        public static object Deserialize(Stream stream)
        {
            return new BinaryFormatter().Deserialize(stream);
        }
    }
}
