// Stand-in for the game engine (our own code, written from what src/ calls): 2D colliders as boxes
// (size and offset, scaled by the transform, around its position) and Physics2D.OverlapPoint,
// which finds the enabled collider of an active object under a world point; of several, the one
// whose object's renderer (GetComponentInChildren<Renderer>()) has the highest sortingOrder, and
// of equals the one on the object created last.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 scale = transform.lossyScale;
            Vector2 c = (Vector2)transform.position + Vector2.Scale(offset, scale);
            Vector2 half = Vector2.Scale(size, scale) * 0.5f;
            return Mathf.Abs(point.x - c.x) <= Mathf.Abs(half.x) && Mathf.Abs(point.y - c.y) <= Mathf.Abs(half.y);
        }
    }

    public class BoxCollider2D : Collider2D { }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D best = null;
            int bestOrder = int.MinValue;
            foreach (GameObject g in Engine.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                {
                    if (!(c is Collider2D col) || c.destroyed || !col.enabled || !col.OverlapPoint(point)) continue;
                    Renderer r = g.GetComponentInChildren<Renderer>();
                    int order = r == null ? int.MinValue : r.sortingOrder;
                    if (best == null || order >= bestOrder) { best = col; bestOrder = order; }
                }
            }
            return best;
        }
    }
}
