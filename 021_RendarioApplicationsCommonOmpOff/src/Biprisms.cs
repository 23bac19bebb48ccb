using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class Biprisms : IBiprisms
    {
        /// <summary>
        /// Exactly three biprisms exist; name lookups are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, IBiprism> _biprisms = new Dictionary<string, IBiprism>
        {
            { "C1", new Biprism() },
            { "C2", new Biprism() },
            { "C3", new Biprism() }
        };

        public bool IsAvailable => true;

        /// <summary>
        /// Returns a named biprism object. 
        /// Example names are: "C1", "C2", "C3"
        /// </summary>
        /// <param name="name">Name of biprism.</param>
        public IBiprism GetBiprism(string name)
        {
            // A null name throws ArgumentNullException from the dictionary rather than
            // ArgumentException.
            if (_biprisms.TryGetValue(name, out IBiprism value))
            {
                return value;
            }

            throw new ArgumentException($"Biprism '{name}' not available.");
        }

        /// <summary>
        /// Returns the names of all available biprisms.
        /// </summary>
        public string[] Names => _biprisms.Keys.ToArray();
    }
}
