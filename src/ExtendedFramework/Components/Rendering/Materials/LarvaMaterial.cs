/*
 * Name-keyed store for shader parameter values of any type. Setting a name adds or replaces its
 * entry, and reading a name that was never set throws KeyNotFoundException; names match
 * case-sensitively.
 */
using System;
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Rendering.Materials
{
    public sealed class LarvaMaterial
    {
        private Dictionary<String, Object> _shaderParameters;

        public Object this[String name]
        {
            get
            {
                return _shaderParameters[name];
            }

            set
            {
                _shaderParameters[name] = value;
            }
        }

        public LarvaMaterial()
        {
            _shaderParameters = new Dictionary<String, Object>();
        }
    }
}
