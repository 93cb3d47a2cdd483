/*
 * Keeps all menu state in statics, so Open, OpenTree and PutLog work before the component exists
 * and redraw only once it does. stack_ is the path of open menus, and its top is the one drawn.
 * Select and the back button push and pop entries on it. Update checks every Shortcut in the tree
 * under root_ each frame, whatever level is shown. Actions are found by name on the listener
 * through reflection and called with no arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Developer menu. Open sets a tree of items whose Action names a public method of the listener
/// (static or not), run when the item is chosen or its Shortcut key pressed; items with children
/// open them. OpenTree lists strings and hands the chosen index back. PutLog keeps the last lines
/// in Log.
/// </summary>
public class DebugMenu : MonoSingleton<DebugMenu>
{
    public class Item
    {
        public string Name;
        public string Action;
        public string Shortcut;
        public List<Item> Children = new List<Item>();
        public Action<int> OnSelect;
    }

    public const int LogLines = 50;

    public GameObject MenuPanel;
    public Text Title;
    public Text Log;
    public PoolBehaviour ItemPool;

    /// <summary>
    /// root_ is the tree whose shortcuts Update checks; a tree built by OpenTree is pushed on the
    /// stack but never becomes root_, so its items have no shortcuts.
    /// </summary>
    static Item root_;
    static object listener_;
    static List<Item> stack_ = new List<Item>();
    static List<string> logLines_ = new List<string>();

    /// <summary>
    /// Sets the menu tree; reset drops any menu opened before, otherwise Back returns to it.
    /// </summary>
    public static void Open(Item root, object listener, bool reset)
    {
        // Without reset, the new root goes on top of the old stack, so Back returns to the menu
        // that was open before.
        if (reset) stack_.Clear();
        root_ = root;
        listener_ = listener;
        stack_.Add(root);
        if (HasInstance) Instance.redraw();
    }

    public static void OpenTree(TextMarker title, IEnumerable<string> items, Action<int> onSelect)
    {
        var tree = new Item { Name = title.Text };
        foreach (var name in items)
        {
            // Every child shares the one callback, which learns the choice from the index it is
            // passed.
            tree.Children.Add(new Item { Name = name, OnSelect = onSelect });
        }
        stack_.Add(tree);
        if (HasInstance)
        {
            Instance.MenuPanel.SetActive(true);
            Instance.redraw();
        }
    }

    public static void PutLog(string value)
    {
        Debug.Log(value);
        logLines_.Add(value);
        // Only the newest 50 lines are kept; adding a 51st drops the oldest.
        if (logLines_.Count > LogLines) logLines_.RemoveAt(0);
        if (HasInstance && Instance.Log != null) Instance.Log.text = string.Join("\n", logLines_);
    }

    public static IList<Item> CurrentItems
    {
        // With an empty stack, a fresh empty list is returned, so anything added to it is lost.
        get { return stack_.Count > 0 ? stack_[stack_.Count - 1].Children : new List<Item>(); }
    }

    /// <summary>
    /// Chooses the index-th item of the menu shown.
    /// </summary>
    public static void Select(int index)
    {
        // An empty stack or an index outside the shown children throws.
        var menu = stack_[stack_.Count - 1];
        var item = menu.Children[index];
        if (item.OnSelect != null)
        {
            // The item's tree is popped before the callback runs, so a menu the callback opens
            // ends up on top of the stack.
            stack_.Remove(menu);
            item.OnSelect(index);
        }
        else if (item.Children.Count > 0)
        {
            stack_.Add(item);
        }
        else
        {
            // An item that has no callback and no children runs its Action.
            invoke(item.Action);
        }
        if (HasInstance) Instance.redraw();
    }

    static void invoke(string action)
    {
        // Public instance and static methods are both searched, and a null listener yields no
        // method, which is logged. Invoke passes no arguments, so the action must take no
        // parameters.
        var method = listener_?.GetType().GetMethod(action, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        if (method == null)
        {
            Debug.LogWarning("DebugMenu: no action " + action);
            return;
        }
        method.Invoke(method.IsStatic ? null : listener_, null);
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
        // Show hides the item panel in both cases, so only the menu button is left until it is
        // clicked.
        Hide();
    }

    public void Hide()
    {
        MenuPanel.SetActive(false);
    }

    public void OnMenuButtonClick()
    {
        MenuPanel.SetActive(true);
        redraw();
    }

    public void OnItemClick(GameObject target)
    {
        Select(Util.GetId(target));
    }

    public void OnBackButtonClick()
    {
        // The bottom entry is never popped, so Back stops at the first menu opened.
        if (stack_.Count > 1) stack_.RemoveAt(stack_.Count - 1);
        redraw();
    }

    public void OnHideButtonClick()
    {
        Hide();
    }

    void Update()
    {
        if (root_ == null) return;
        foreach (var item in flatten(root_))
        {
            KeyCode key;
            // Shortcuts are parsed as KeyCode names ignoring case; for example "f1" matches
            // KeyCode.F1. A name that does not parse is skipped.
            if (!string.IsNullOrEmpty(item.Shortcut) && Enum.TryParse(item.Shortcut, true, out key) && Input.GetKeyDown(key))
            {
                invoke(item.Action);
            }
        }
    }

    static IEnumerable<Item> flatten(Item item)
    {
        // Items are listed depth-first, each before its children.
        return item.Children.SelectMany(c => new[] { c }.Concat(flatten(c)));
    }

    void redraw()
    {
        if (ItemPool == null) return;
        ItemPool.DestroyAll();
        if (Title != null && stack_.Count > 0) Title.text = stack_[stack_.Count - 1].Name;
        var i = 0;
        foreach (var item in CurrentItems)
        {
            var obj = ItemPool.Create(null);
            // i counts from 0 in CurrentItems order, the same index that Select takes.
            obj.name = "Item:" + i++;
            var text = obj.GetComponentInChildren<Text>(true);
            if (text != null) text.text = item.Name;
        }
    }
}
