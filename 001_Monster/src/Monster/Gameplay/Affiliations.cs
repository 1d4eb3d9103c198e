using Monster.Engine;

namespace Monster.Gameplay
{
    /// <summary>
    /// How the sides of the game (AffiliationType, as the uint that GameObject.Affiliation gives)
    /// treat each other: who attacks whom, who can hurt whom, and which hits count as a crime.
    /// </summary>
    public static class Affiliations
    {
        private const int count = (int)AffiliationType.COUNT;
        private static readonly RelationshipType[,] relations = new RelationshipType[count, count];

        static Affiliations()
        {
            const RelationshipType hostile = RelationshipType.AGGRESSIVE | RelationshipType.CAN_INFLICT_DAMAGE;

            // Everything can be hurt by default, except the monster by its own parts.
            for (int a = 0; a < count; a++)
                for (int b = 0; b < count; b++)
                    relations[a, b] = RelationshipType.CAN_INFLICT_DAMAGE;
            relations[(int)AffiliationType.MONSTERS, (int)AffiliationType.MONSTERS] = 0;
            relations[(int)AffiliationType.DARK_MONSTERS, (int)AffiliationType.DARK_MONSTERS] = 0;

            // Humans and their machines fight monsters and criminals.
            foreach (var human in new[] { AffiliationType.HUMANS, AffiliationType.HUMAN_DEVICES })
            {
                Set(human, AffiliationType.MONSTERS, hostile);
                Set(human, AffiliationType.DARK_MONSTERS, hostile);
                Set(human, AffiliationType.CRIMINALS, hostile);
                Set(human, AffiliationType.IMPERSONATED_CRIMINALS, hostile);
            }
            Set(AffiliationType.CRIMINALS, AffiliationType.MONSTERS, hostile);
            Set(AffiliationType.CRIMINALS, AffiliationType.DARK_MONSTERS, hostile);

            // Monsters attack every human side, and the dark monster also the monster.
            foreach (var monster in new[] { AffiliationType.MONSTERS, AffiliationType.DARK_MONSTERS })
            {
                Set(monster, AffiliationType.HUMANS, hostile);
                Set(monster, AffiliationType.HUMAN_DEVICES, hostile);
                Set(monster, AffiliationType.IMPERSONATED_HUMANS, hostile);
                Set(monster, AffiliationType.CRIMINALS, hostile);
                Set(monster, AffiliationType.IMPERSONATED_CRIMINALS, hostile);
            }
            Set(AffiliationType.DARK_MONSTERS, AffiliationType.MONSTERS, hostile);

            // A human (or a monster in a human's body) hurting a human or a human machine commits
            // a crime.
            foreach (var attacker in new[] { AffiliationType.HUMANS, AffiliationType.IMPERSONATED_HUMANS })
            {
                relations[(int)attacker, (int)AffiliationType.HUMANS] |= RelationshipType.ASSAULT_IS_CRIME;
                relations[(int)attacker, (int)AffiliationType.HUMAN_DEVICES] |= RelationshipType.ASSAULT_IS_CRIME;
            }
        }

        private static void Set(AffiliationType a, AffiliationType b, RelationshipType r)
        {
            relations[(int)a, (int)b] = r;
        }

        private static bool Has(uint a, uint b, RelationshipType r)
        {
            // Unknown values count as NONE.
            if (a >= count) a = 0;
            if (b >= count) b = 0;
            return (relations[a, b] & r) != 0;
        }

        public static bool IsAggressive(uint attacker, uint target) => Has(attacker, target, RelationshipType.AGGRESSIVE);

        public static bool CanInflictDamage(uint attacker, uint target) => Has(attacker, target, RelationshipType.CAN_INFLICT_DAMAGE);

        public static bool IsAssaultCrime(uint attacker, uint target) => Has(attacker, target, RelationshipType.ASSAULT_IS_CRIME);

        /// <summary>
        /// True when either object is missing, so hits on plain geometry are never filtered out.
        /// </summary>
        public static bool CanInflictDamage(GameObject attacker, GameObject target)
        {
            return attacker == null || target == null || CanInflictDamage(attacker.Affiliation, target.Affiliation);
        }
    }
}
