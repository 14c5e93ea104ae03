// Stand-in de l'API du moteur : les calculs et le hasard, passés à System.Math et System.Random.
// Seulement ce que les scripts de src/ et les tests appellent.
namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf {
        public const float Rad2Deg = (float)(180 / System.Math.PI);

        public static float Abs(float f) {
            return System.Math.Abs(f);
        }

        public static float Sqrt(float f) {
            return (float)System.Math.Sqrt(f);
        }

        public static float Pow(float f, float p) {
            return (float)System.Math.Pow(f, p);
        }

        public static float Acos(float f) {
            return (float)System.Math.Acos(f);
        }

        // L'écart le plus court d'un angle à l'autre, en degrés, entre -180 et 180
        public static float DeltaAngle(float current, float target) {
            float ecart = (target - current) % 360;
            return (ecart > 180) ? ecart - 360 : (ecart <= -180) ? ecart + 360 : ecart;
        }
    }

    public static class Random {
        static System.Random monHasard = new System.Random();

        public static void InitState(int seed) {
            monHasard = new System.Random(seed);
        }

        // La borne haute est exclue pour les entiers
        public static int Range(int minInclusive, int maxExclusive) {
            return monHasard.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive) {
            return minInclusive + (float)monHasard.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
