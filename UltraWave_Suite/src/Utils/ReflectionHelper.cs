/*
 * Builds one instance of every concrete class in this assembly that can be assigned to T, using
 * each type's parameterless constructor; the query runs only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UltraWave_Suite.Utils
{
    static class ReflectionHelper
    {
        public static IEnumerable<T> CreateAllInstancesOf<T>()
        {
            return from t in typeof(ReflectionHelper).Assembly.GetTypes()
                   where typeof(T).IsAssignableFrom(t)
                   where !t.IsAbstract && t.IsClass
                   select (T)Activator.CreateInstance(t);
        }
    }
}
