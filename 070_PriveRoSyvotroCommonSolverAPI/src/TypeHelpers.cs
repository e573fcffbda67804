/*
 * Tests whether a type is a concrete, closed, top-level public class or struct that can be
 * assigned to a base type.
 */
using System;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    public static class TypeHelpers
    {
        public static bool IsAssignableFrom(Type baseType, Type checkingType)
        {
            // Interfaces count as abstract, and nested types report IsPublic as false, so both
            // give false before assignability is checked.
            if (!checkingType.IsAbstract && !checkingType.ContainsGenericParameters)
            {
                if (checkingType.IsClass || checkingType.IsValueType)
                {
                    if (checkingType.IsPublic)
                    {
                        return baseType.IsAssignableFrom(checkingType);
                    }
                }

            }

            return false;
        }
    }
}
