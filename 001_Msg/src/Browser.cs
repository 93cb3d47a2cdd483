using System.Collections;
using System.Collections.Generic;
using RSG;
using UnityEngine;

/// <summary>
/// Page and modal navigation. A page or modal named N is created from the prefab N (ResourceCache)
/// under this object; modals stack under PageTop, which stays the last child so they draw over the
/// page. History holds the urls of the pages gone to; Back returns to the one before.
/// </summary>
public class Browser : MonoSingleton<Browser>
{
    class OpenModal
    {
        public string Name;
        public GameObject Obj;
        public Modal Modal;
        public ModalOption Option;
        public Promise<object> Result;
    }

    public static float FadeDuration = 0.25f;

    public Transform PageTop;
    public CanvasGroup Curtain;
    public Camera UiCamera;

    List<string> history_ = new List<string>();
    List<OpenModal> modals_ = new List<OpenModal>();
    GameObject currentPage_;
    int goToSerial_;

    protected override void Awake()
    {
        base.Awake();
        if (PageTop == null)
        {
            PageTop = new GameObject("PageTop").transform;
            PageTop.SetParent(transform, false);
        }
        if (Curtain == null)
        {
            var curtain = new GameObject("Curtain");
            curtain.transform.SetParent(transform, false);
            Curtain = curtain.AddComponent<CanvasGroup>();
            Curtain.alpha = 0f;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ScreenLocker.OnBackKey();
        }
    }

    public List<string> GetHistory()
    {
        return history_;
    }

    public GameObject CurrentPage
    {
        get { return currentPage_; }
    }

    public static void GoTo(string url, PageOption opt)
    {
        opt = opt ?? new PageOption();
        var b = Instance;
        if (opt.ClearHistory)
        {
            b.history_.Clear();
        }
        b.history_.Add(url);
        b.StartCoroutine(b.goTo(url, opt));
    }

    /// <summary>
    /// Drops the current page from the history and goes to the one before; with one page or none
    /// nothing happens.
    /// </summary>
    public static void Back(PageOption opt = null)
    {
        var b = Instance;
        if (b.history_.Count < 2)
        {
            return;
        }
        b.history_.RemoveAt(b.history_.Count - 1);
        b.StartCoroutine(b.goTo(b.history_[b.history_.Count - 1], opt ?? new PageOption()));
    }

    IEnumerator goTo(string url, PageOption opt)
    {
        var serial = ++goToSerial_;
        var name = PageOption.ParseUrl(url, opt.Query);
        if (opt.Fade)
        {
            yield return fade(1f, FadeDuration / GameSetting.FadeSpeed);
        }
        // A later GoTo started during the fade wins.
        if (serial != goToSerial_)
        {
            yield break;
        }

        if (currentPage_ != null)
        {
            Destroy(currentPage_);
        }
        currentPage_ = create(name, transform);
        PageTop.SetAsLastSibling();
        Curtain.transform.SetAsLastSibling();
        var page = currentPage_.GetComponent<Page>();
        if (page != null)
        {
            yield return page.OnLoadPage(opt);
            page.OnActivatePage(opt);
        }

        yield return fade(0f, opt.Fade ? FadeDuration / GameSetting.FadeSpeed : 0f);
        if (page != null && serial == goToSerial_)
        {
            yield return page.OnFinishGoTo(opt);
        }
    }

    static GameObject create(string name, Transform parent)
    {
        var obj = ResourceCache.CreateUnder(name, parent);
        obj.name = name;
        return obj;
    }

    /// <summary>
    /// Brings the curtain over the pages in the given seconds.
    /// </summary>
    public static IPromise FadeOut(float duration)
    {
        var p = new Promise();
        Instance.StartCoroutine(Instance.fadeThen(1f, duration, p));
        return p;
    }

    IEnumerator fadeThen(float to, float duration, Promise p)
    {
        yield return fade(to, duration);
        p.Resolve();
    }

    IEnumerator fade(float to, float duration)
    {
        var from = Curtain.alpha;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            Curtain.alpha = Mathf.Lerp(from, to, t / duration);
            yield return null;
        }
        Curtain.alpha = to;
    }

    public static IPromise<object> ShowModal(string url, ModalOption opt = null)
    {
        opt = opt ?? new ModalOption();
        var b = Instance;
        var m = new OpenModal { Option = opt, Result = new Promise<object>() };
        m.Name = PageOption.ParseUrl(url, opt.Query);
        m.Obj = create(m.Name, b.PageTop);
        m.Modal = m.Obj.GetComponent<Modal>();
        b.modals_.Add(m);
        if (m.Modal != null)
        {
            m.Modal.IsClose = false;
            m.Modal.OnClose = m.Result;
            m.Modal.OnStartWidget(opt);
            m.Modal.OnActivateWidget(opt);
        }
        return m.Result;
    }

    public static IPromise<T> ShowModal<T>(string url, ModalOption opt = null)
    {
        return ShowModal(url, opt).Then(o => o == null ? default(T) : (T)o);
    }

    /// <summary>
    /// Closes the newest open modal of that name and resolves its promise with its ModalResult.
    /// </summary>
    public static void CloseModal(string name, ModalOption opt = null)
    {
        var b = Instance;
        var i = b.modals_.FindLastIndex(v => v.Name == name);
        if (i < 0)
        {
            return;
        }
        var m = b.modals_[i];
        b.modals_.RemoveAt(i);
        object result = null;
        if (m.Modal != null)
        {
            m.Modal.IsClose = true;
            m.Modal.OnFinishWidget(opt ?? m.Option);
            result = m.Modal.ModalResult;
        }
        Destroy(m.Obj);
        m.Result.Resolve(result);
    }

    public static bool ExistModal(string name)
    {
        return Instance.modals_.Exists(v => v.Name == name);
    }
}
