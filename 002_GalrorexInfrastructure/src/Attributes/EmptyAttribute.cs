/*
 * Defines an attribute with no members, so it carries information only by being present on code.
 */
using System;

namespace Galrorex.Infrastructure.Attributes
{
    public class EmptyAttribute : Attribute
    {
        public EmptyAttribute()
        {
        }
    }
}
