// Stand-in for the Unity engine's Quaternion, kept plainly as Euler angles in degrees from 0 to 360.
namespace UnityEngine
{
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        internal static Quaternion Euler(Vector3 angles)
        {
            return Euler(angles.x, angles.y, angles.z);
        }

        public override string ToString()
        {
            return eulerAngles.ToString();
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }
}
