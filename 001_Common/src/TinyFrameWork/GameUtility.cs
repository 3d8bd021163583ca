/*
 * Finds a descendant by a slash-separated name path. FindPath searches the whole tree depth-first
 * for a node named like the first segment, from which FollowPath can walk the remaining segments
 * through direct children. FindDeepChild falls back to Transform.Find when no such chain exists.
 */
using UnityEngine;

namespace TinyFrameWork
{
    public static class GameUtility
    {
        public static Transform FindDeepChild(GameObject root, string name)
        {
            string[] path = name.Split('/');
            Transform found = FindPath(root.transform, path);
            if (found != null)
                return found;
            return root.transform.Find(name);
        }

        public static T FindDeepChild<T>(GameObject root, string name) where T : Component
        {
            Transform found = FindDeepChild(root, name);
            if (found == null)
                return null;
            return found.GetComponent<T>();
        }

        // Depth-first: the first descendant named path[0] whose children continue the path.
        private static Transform FindPath(Transform parent, string[] path)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                // A name match whose chain breaks does not stop the search, because the loop still
                // descends into this child. For "A/B", a later A that does have a child B is still
                // found.
                if (child.name == path[0])
                {
                    Transform end = FollowPath(child, path);
                    if (end != null)
                        return end;
                }
                Transform deeper = FindPath(child, path);
                if (deeper != null)
                    return deeper;
            }
            return null;
        }

        private static Transform FollowPath(Transform start, string[] path)
        {
            Transform current = start;
            // Each segment picks the first direct child with that name. When there is none,
            // current becomes null, the loop ends and null is returned. A one-segment path returns
            // start itself.
            for (int p = 1; p < path.Length && current != null; p++)
            {
                Transform next = null;
                for (int i = 0; i < current.childCount; i++)
                {
                    if (current.GetChild(i).name == path[p])
                    {
                        next = current.GetChild(i);
                        break;
                    }
                }
                current = next;
            }
            return current;
        }
    }
}
