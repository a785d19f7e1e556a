// Stand-in for Unity's renderers, materials, cameras, canvases and physics raycasts. Nothing is drawn:
// a renderer only holds its material and whether it is on; a part is hit through a sphere collider.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Behaviour
    {
        public Material material;
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class Collider : Behaviour { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        // The nearest active collider along the ray within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (GameObject go in Engine.objects)
            {
                SphereCollider sphere = go.GetComponent<SphereCollider>();
                if (sphere == null || !sphere.enabled || !go.activeInHierarchy) continue;
                Vector3 toCenter = go.transform.position - origin;
                float along = Vector3.Dot(toCenter, d);
                float miss = toCenter.sqrMagnitude - along * along;
                float r2 = sphere.radius * sphere.radius;
                if (miss > r2) continue;
                float t = along - System.MathF.Sqrt(r2 - miss);
                if (t < 0) t = along + System.MathF.Sqrt(r2 - miss);
                if (t >= 0 && t <= maxDistance && t < hitInfo.distance) hitInfo = new RaycastHit { transform = go.transform, distance = t };
            }
            return hitInfo.transform != null;
        }
    }
}
