/*
 * Records a contact between two bodies along with their position and velocity differences;
 * Reversed gives the same contact from b's side, and ImpactPoint offsets a's current position.
 */
using Microsoft.Xna.Framework;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Physics.Bodies {
    public struct BodyCollision : IEquatable<BodyCollision> {
        public Body a, b;

        public Vector2 positionDifference;
        public Vector2 velocityDifference;

        public BodyCollision(Body a, Body b, Vector2 velocityDifference, Vector2 positionDifference) {
            this.a = a;
            this.b = b;

            this.positionDifference = positionDifference;
            this.velocityDifference = velocityDifference;
        }

        public Vector2 ImpactPoint => a.center.Position + positionDifference;

        public bool Equals(BodyCollision other) {
            // Bodies compare by reference, and vectors by exact component equality.
            return a == other.a && b == other.b && positionDifference.Equals(other.positionDifference) && velocityDifference.Equals(other.velocityDifference);
        }

        public BodyCollision Reversed() {
            return new BodyCollision(b, a, -velocityDifference, -positionDifference);
        }
    }
}
