/*
 * Loads alchemy components and formulae from an XML data set once, when the class is first used,
 * and draws random formulae for characters. The static field initializer reads the data set before
 * the static constructor runs, and the constructor needs that order, because both lists are built
 * from lazily filtered views of the data set's mixed item list. Each formula's components come
 * from join records that pair a formula id with a component id and a quantity. GetRandomFormula
 * picks a quality group by a weighted roll, then picks a formula within that group uniformly.
 */
using System.Collections.Generic;
using System.Linq;

using Darklands.Common.Alchemy.Data;

namespace Darklands.Common.Alchemy
{
    public static class AlchemyDataProvider
    {
        private static Alchemy_DS dataSet = Helpers.ReadFromXml<Alchemy_DS>("Data\\Alchemy\\Darklands Alchemy.xml");

        /// <summary>
        /// One generator serves every draw, so calls made in quick succession do not each start
        /// from a fresh seed.
        /// </summary>
        private static System.Random random = new System.Random();
                
        static AlchemyDataProvider()
        {
            Components = GetComponents().ToList();
            Formulae = GetFormulae().ToList();
        }

        public static List<Formula> Formulae { get; set; }

        public static List<Component> Components { get; set; }

        public static Formula GetRandomFormula(Character character)
        {
            var quality25 = Formulae.Where(f => f.Quality == 25).ToList();
            var quality35 = Formulae.Where(f => f.Quality == 35).ToList();
            var quality45 = Formulae.Where(f => f.Quality == 45).ToList();
            
            // Next's upper bound is exclusive, so roll runs from 1 to 9999. Values 1–7586 (7586 of
            // 9999, about 75.9%) pick quality 25, values 7587–9596 (2010, about 20.1%) pick
            // quality 35, and values 9597–9999 (403, about 4.0%) pick quality 45. Formulae of any
            // other quality are never drawn.
            var roll = random.Next(1, 10000);

            Formula formula;

            if (roll < 7587)
            {
                formula = GetFormula(quality25);
            }
            else if (roll < 9597)
            {
                formula = GetFormula(quality35);
            }
            else
            {
                formula = GetFormula(quality45);
            }

            // Redraws by recursion until it finds a formula the character lacks. A character who
            // knows every formula in all three groups gets none.
            if (quality25.Concat(quality35).Concat(quality45).All(f => character.Formulae.Contains(f.Name)))
                return null;
            return !character.Formulae.Contains(formula.Name) ? formula : GetRandomFormula(character);
        }

        private static Formula GetFormula(List<Formula> formulae)
        {
            // Next(0, Count) yields 0 to Count − 1, so every formula in the list is equally
            // likely.
            return formulae[random.Next(0, formulae.Count)];
        }
        
        private static IList<Formula> GetFormulae()
        {
            var formulae = new List<Formula>();

            foreach (Alchemy_DSFormulas item in DsFormulae)
            {
                var formula = new Formula(item);

                // Join records link this formula to its components by FormulaId, and a formula
                // with no join records keeps an empty component list.
                var dsFormulaComponents = DsFormulasComponents.Cast<Alchemy_DSFormulaComponents>().Where(co => co.FormulaId == item.Id);

                foreach (var fc in dsFormulaComponents)
                {
                    // Single throws unless exactly one component record has this id. Each formula
                    // gets its own new Component carrying the join record's quantity, separate
                    // from the objects in Components.
                    var component = DsComponents.Cast<Alchemy_DSComponents>().Where(com => com.Id == fc.ComponentId).Select(com => new Component(com) { Quantity = fc.Quantity }).Single();

                    formula.Components.Add(component);
                }
                
                formulae.Add(formula);
            }

            return formulae;
        }

        private static IList<Component> GetComponents()
        {
            var components = new List<Component>();

            foreach (var item in DsComponents)
            {
                components.Add(new Component(item as Alchemy_DSComponents));
            }

            return components;
        }

        private static IEnumerable<object> dsComponents;

        /// <summary>
        /// This caches the deferred Where query, not its results, so each enumeration filters
        /// dataSet.Items again; the two properties below work the same way.
        /// </summary>
        private static IEnumerable<object> DsComponents
        {
            get
            {
                if (dsComponents == null)
                {
                    dsComponents = dataSet.Items.Where(c => c is Alchemy_DSComponents);
                }

                return dsComponents;
            }
        }

        private static IEnumerable<object> dsFormulaeComponents;

        private static IEnumerable<object> DsFormulasComponents
        {
            get
            {
                if (dsFormulaeComponents == null)
                {
                    dsFormulaeComponents = dataSet.Items.Where(fc => fc is Alchemy_DSFormulaComponents);
                }

                return dsFormulaeComponents;
            }
        }

        private static IEnumerable<object> dsFormulae;

        private static IEnumerable<object> DsFormulae
        {
            get
            {
                if (dsFormulae == null)
                {
                    dsFormulae = dataSet.Items.Where(f => f is Alchemy_DSFormulas);
                }

                return dsFormulae;
            }
        }
    }
}
