/*
 * Static extension helpers for lists, UI graphics, strings, vectors, GameObjects, RectTransforms,
 * Transforms and matrices. Each helper works alone and shares no state. Most setters read a
 * struct-valued property, change one component of the copy and write the copy back, which is the
 * only way to change part of a Unity struct property. The hierarchy helpers recurse through child
 * Transforms. The matrix helpers split a transform matrix into translation, rotation and scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 常用的UI类的扩展
/// </summary>
public static class ExtensionsMethod
{
    /// <summary>
    /// 传入对象如果是列表中的最后一个元素， loop为true返回列表的开头元素，否则返回原对象
    /// </summary>
    public static T Next<T>(this List<T> self, T o, bool loop = true) where T : class
    {
        // IndexOf finds the first match, so with duplicates the step is taken from the first one.
        // If o is absent, IndexOf gives -1 and index becomes 0, so the first element is returned.
        // For [a,b,c], Next(c) gives index 3, which is at least Count, so a comes back.
        int index = self.IndexOf(o) + 1;

        // On an empty list index is 0 and 0 >= Count, so the looping branch reads self[0] and
        // throws, while the non-looping branch returns o.
        if (loop)
            return index >= self.Count ? self[0] : self[index];

        return index >= self.Count ? o : self[index];
    }

    /// <summary>
    /// 传入对象如果是列表中的第一个元素， loop为true返回列表的末尾元素，否则返回原对象
    /// </summary>
    public static T Prev<T>(this List<T> self, T o, bool loop = true) where T : class
    {
        // An absent o gives -1 - 1 = -2, which is below 0, so a looping call returns the last
        // element and a non-looping call returns o. For [a,b,c], Prev(a) gives -1 and returns c.
        int index = self.IndexOf(o) - 1;

        // On an empty list self[Count - 1] is self[-1] and throws. Only the non-looping branch
        // copes with an empty list.
        if (loop)
            return index < 0 ? self[self.Count - 1] : self[index];

        return index < 0 ? o : self[index];
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    public static void SetColor<T>(this T self, Color color) where T : Graphic
    {
        self.color = color;
    }

    /// <summary>
    /// 设置透明值
    /// </summary>
    public static void SetAlpha<T>(this T self, float alpha) where T : Graphic
    {
        // Graphic.color returns a struct copy, so alpha is set on a local and assigned back. The
        // RGB channels keep their values.
        Color color = self.color;
        color.a = alpha;
        self.color = color;
    }

    /// <summary>
    /// 判断文本是否为null或者空值
    /// </summary>
    /// <returns><c>true</c>, if the text is null or empty, <c>false</c> otherwise.</returns>
    public static bool IsNullOrEmpty(this string self)
    {
        return string.IsNullOrEmpty(self);
    }

    /// <summary>
    /// 判断是否为0
    /// </summary>
    public static bool IsZero(this Vector2 self)
    {
        // This is an exact float comparison, so a tiny leftover like 1e-7 counts as non-zero.
        return self.x == 0 && self.y == 0;
    }

    /// <summary>
    /// 返回值和索引
    /// </summary>
    public static IEnumerable<(T Item, int Index)> Indexed<T>(this IEnumerable<T> source)
    {
        // Indexed is not an iterator itself, so this null check throws at call time rather than on
        // first enumeration. The yield-based work sits in IndexedIterator.
        if (source == null) {
            throw new System.ArgumentNullException(nameof(source));
        }
        return source.IndexedIterator();
    }

    private static IEnumerable<(T Item, int Index)> IndexedIterator<T>(this IEnumerable<T> source)
    {
        // The index counts from 0 in enumeration order. For {"a","b"} this yields ("a",0) and then
        // ("b",1).
        int i = 0;
        foreach (var source1 in source) {
            yield return (source1, i);
            i++;
        }
    }

    /// <summary>
    /// 设置激活和取消激活，避免多次调用
    /// </summary>
    public static void SetActiveEx(this GameObject self, bool value)
    {
        // SetActive is called only when the object's own active flag differs from the requested
        // value, so repeated calls with the same value do nothing. Only activeSelf is checked, not
        // whether a parent is inactive.
        if (value)
        {
            if (self.activeSelf == false) self.SetActive(true);
        }
        else if (self.activeSelf) self.SetActive(false);
    }

    /// <summary>
    /// 设置游戏对象层
    /// </summary>
    public static void SetLayer(this GameObject gameObject, int layerNo, bool needSetChildrens = true)
    {
        // Setting the layer on a null object is a no-op. The same guard ends the recursion for any
        // child that resolves to null.
        if (gameObject == null) return;

        gameObject.layer = layerNo;
        if (!needSetChildrens) return;
        // The recursion passes needSetChildrens through, so every descendant at any depth gets the
        // layer, depth first.
        foreach (var childTransform in gameObject.transform)
        {
            var childGameObject = ((Transform)childTransform)?.gameObject;
            childGameObject.SetLayer(layerNo, needSetChildrens);
        }
    }

    /// <summary>
    /// 设置游戏对象的材质
    /// </summary>
    public static void SetMaterial(this GameObject gameObject, Material setMaterial, bool needSetChildrens = true)
    {
        if (gameObject == null) return;
        // Objects without a Renderer are skipped but still have their children visited. The
        // Renderer is looked up a second time for the assignment.
        if (gameObject.GetComponent<Renderer>())
        {
            gameObject.GetComponent<Renderer>().material = setMaterial;
        }

        if (!needSetChildrens) return;
        // This walks the whole subtree like SetLayer, so every Renderer below the root receives
        // the same material.
        foreach (var childTransform in gameObject.transform)
        {
            var childGameObject = ((Transform) childTransform)?.gameObject;
            childGameObject.SetMaterial(setMaterial, needSetChildrens);
        }
    }

    /// <summary>
    /// 设置RectTransform的x坐标
    /// </summary>
    public static void SetAnchoredPositionX(this RectTransform self, float x)
    {
        // anchoredPosition is a Vector2 struct property. The component cannot be assigned in
        // place, so it is copied, changed and written back. The same pattern repeats in the
        // setters below.
        var pos = self.anchoredPosition;
        pos.x = x;
        self.anchoredPosition = pos;
    }
    
    /// <summary>
    /// 设置RectTransform的y坐标
    /// </summary>
    public static void SetAnchoredPositionY(this RectTransform self, float value)
    {
        var pos = self.anchoredPosition;
        pos.y = value;
        self.anchoredPosition = pos;
    }

    /// <summary>
    /// 设置RectTransform的宽高
    /// </summary>
    public static void SetSize(this RectTransform self, float x, float y)
    {
        // Only sizeDelta is written. The visible size also depends on the anchors, so with
        // stretched anchors these values act as offsets, not absolute width and height.
        Vector2 sizeDetla = self.sizeDelta;
        sizeDetla.x = x;
        sizeDetla.y = y;
        self.sizeDelta = sizeDetla;
    }

    /// <summary>
    /// 设置RectTransform的宽
    /// </summary>
    public static void SetSizeX(this RectTransform self, float x)
    {
        Vector2 sizeDetla = self.sizeDelta;
        sizeDetla.x = x;
        self.sizeDelta = sizeDetla;
    }
            
    /// <summary>
    /// 设置RectTransform的高
    /// </summary>
    public static void SetSizeY(this RectTransform self, float y)
    {
        Vector2 sizeDetla = self.sizeDelta;
        sizeDetla.y = y;
        self.sizeDelta = sizeDetla;
    }
    
    /// <summary>
    /// 设置LocalScaleX
    /// </summary>
    public static void SetLocalScaleX(this RectTransform self, float x)
    {
        Vector3 scale = self.localScale;
        scale.x = x;
        self.localScale = scale;
    }
    
    /// <summary>
    /// 添加RectTransform的宽
    /// </summary>
    public static void AddSizeX(this RectTransform self, float x)
    {
        // This adds to the current width. For sizeDelta.x 100 and x = -20, the result is 80.
        Vector2 sizeDetla = self.sizeDelta;
        sizeDetla.x += x;
        self.sizeDelta = sizeDetla;
    }

    /// <summary>
    /// 设置AnchorMin的X
    /// </summary>
    public static void SetAnchoredPositionMinX(this RectTransform self, float x)
    {
        // This is the only RectTransform helper here with a null guard. Despite the name, it
        // writes anchorMin's x, not the anchored position.
        if (self == null)
        {
            return;
        }
        Vector2 min = self.anchorMin;
        min.x = x;
        self.anchorMin = min;
    }

    /// <summary>
    /// 设置RectTransform的x,y坐标
    /// </summary>
    public static void SetAnchoredPosition(this RectTransform self, float x, float y)
    {
        var pos = self.anchoredPosition;
        pos.x = x;
        pos.y = y;
        self.anchoredPosition = pos;
    }

    /// <summary>
    /// 设置RectTransform的x,y坐标
    /// </summary>
    public static void SetAnchoredPosition(this RectTransform self, Vector2 position)
    {
        var pos = self.anchoredPosition;
        pos.x = position.x;
        pos.y = position.y;
        self.anchoredPosition = pos;
    }

    /// <summary>
    /// 设置Transform的x
    /// </summary>
    public static void SetlocalRotationX(this Transform self, float value) {
        // The two untouched angles are re-read from eulerAngles, which Unity reports in the 0–360
        // range. They may come back as an equivalent but different triple from the values set in
        // the Inspector.
        Quaternion rotation = self.transform.localRotation;  //获取四元数
        Vector3 cervialAngle = rotation.eulerAngles; //把四元数转为欧拉角
        cervialAngle.x = value;  //设置欧拉角
        rotation = Quaternion.Euler(cervialAngle);  //把设置之后的欧拉角传回四元数
        self.transform.localRotation = rotation;//把新的四元数传给对象
    }

    /// <summary>
    /// 设置Transform的y
    /// </summary>
    public static void SetlocalRotationY(this Transform self, float value)
    {
        Quaternion rotation = self.transform.localRotation;  //获取四元数
        Vector3 cervialAngle = rotation.eulerAngles; //把四元数转为欧拉角
        cervialAngle.y = value;  //设置欧拉角
        rotation = Quaternion.Euler(cervialAngle);  //把设置之后的欧拉角传回四元数
        self.transform.localRotation = rotation;//把新的四元数传给对象
    }
    
    /// <summary>
    /// 设置Transform的z
    /// </summary>
    public static void SetlocalRotationZ(this Transform self, float value)
    {
        Quaternion rotation = self.transform.localRotation;  //获取四元数
        Vector3 cervialAngle = rotation.eulerAngles; //把四元数转为欧拉角
        cervialAngle.z = value;  //设置欧拉角
        rotation = Quaternion.Euler(cervialAngle);  //把设置之后的欧拉角传回四元数
        self.transform.localRotation = rotation;//把新的四元数传给对象
    }
    
    /// <summary>
    /// 设置Position的x
    /// </summary>
    public static void SetPositonX(this Transform self, float value)
    {
        // This writes the world-space position. SetLocalPositon and the helpers after it write
        // localPosition in the parent's space.
        Vector3 pos = self.transform.position;
        pos.x = value;
        self.transform.position = pos;
    }
    
    /// <summary>
    /// 设置Position的y
    /// </summary>
    public static void SetPositonY(this Transform self, float value)
    {
        Vector3 pos = self.transform.position;
        pos.y = value;
        self.transform.position = pos;
    }
    
    /// <summary>
    /// 设置Transform的x,y坐标
    /// </summary>
    public static void SetLocalPositon(this Transform self, float x, float y)
    {
        Vector3 pos = self.transform.localPosition;
        pos.x = x;
        pos.y = y;
        self.transform.localPosition = pos;
    }
    
    /// <summary>
    /// 设置Transform的x坐标
    /// </summary>
    public static void SetLocalPositonX(this Transform self, float value)
    {
        Vector3 pos = self.transform.localPosition;
        pos.x = value;
        self.transform.localPosition = pos;
    }
    
    /// <summary>
    /// 设置Transform的y坐标
    /// </summary>
    public static void SetLocalPositonY(this Transform self, float value)
    {
        Vector3 pos = self.transform.localPosition;
        pos.y = value;
        self.transform.localPosition = pos;
    }
    
    /// <summary>
    /// 改变Transform的x坐标
    /// </summary>
    public static void MulLocalPositonX(this Transform self, float value)
    {
        // Multiplies rather than sets: x = 4 with value 0.5 gives 2, and value -1 mirrors across
        // the parent's origin.
        Vector3 pos = self.transform.localPosition;
        pos.x *= value;
        self.transform.localPosition = pos;
    }
    
    /// <summary>
    /// 改变Transform的y坐标
    /// </summary>
    public static void MulLocalPositonY(this Transform self, float value)
    {
        Vector3 pos = self.transform.localPosition;
        pos.y *= value;
        self.transform.localPosition = pos;
    }
    
    /// <summary>
    /// 添加坐标
    /// </summary>
    public static void AddPosition(this Transform self, float x, float y, float z){
        // Offsets the world position by (x, y, z). Each axis reads the current position again, so
        // the other components keep their values.
        self.position = new Vector3(self.position.x + x, self.position.y + y, self.position.z + z);
    }
    
    /// <summary>
    /// 添加x坐标
    /// </summary>
    public static void AddPositonX(this Transform self, float x){
        self.position = new Vector3(self.position.x + x, self.position.y, self.position.z);
    }
    
    /// <summary>
    /// 添加y坐标
    /// </summary>
    public static void AddPositonY(this Transform self, float y){
        self.position = new Vector3(self.position.x, self.position.y + y, self.position.z);
    }
    
    /// <summary>
    /// 添加z坐标
    /// </summary>
    public static void AddPositonZ(this Transform self, float z){
        self.position = new Vector3(self.position.x, self.position.y, self.position.z + z);
    }
    
    public static Vector3 GetTranslation(this Matrix4x4 m) {
        // In a TRS matrix, column 3 holds the translation with w = 1. For Matrix4x4.TRS((1,2,3),
        // r, s) the column is (1,2,3,1), and w is dropped.
        var pos = m.GetColumn(3);
        return new Vector3(pos.x, pos.y, pos.z);
    }

    public static Quaternion GetRotation(this Matrix4x4 m) {
        Quaternion qtn = new Quaternion();
        // Each component's size comes from the diagonal. Max(0, …) keeps float error from taking a
        // square root of a small negative. These formulas assume the upper 3×3 part is pure
        // rotation, so scale in m would distort the result. For the identity matrix, w = √4/2 = 1
        // and x = y = z = √0/2 = 0.
        qtn.w = Mathf.Sqrt( Mathf.Max( 0, 1 + m[0,0] + m[1,1] + m[2,2] ) ) / 2; 
        qtn.x = Mathf.Sqrt( Mathf.Max( 0, 1 + m[0,0] - m[1,1] - m[2,2] ) ) / 2; 
        qtn.y = Mathf.Sqrt( Mathf.Max( 0, 1 - m[0,0] + m[1,1] - m[2,2] ) ) / 2; 
        qtn.z = Mathf.Sqrt( Mathf.Max( 0, 1 - m[0,0] - m[1,1] + m[2,2] ) ) / 2; 
        // w stays non-negative, and each other component takes its sign from the matching
        // off-diagonal difference. When a component is 0, Mathf.Sign(0) is 1, so the component
        // stays 0.
        qtn.x *= Mathf.Sign( qtn.x * ( m[2,1] - m[1,2] ) );
        qtn.y *= Mathf.Sign( qtn.y * ( m[0,2] - m[2,0] ) );
        qtn.z *= Mathf.Sign( qtn.z * ( m[1,0] - m[0,1] ) );
        return qtn;
    }

    public static Vector3 GetScale(this Matrix4x4 m) {
        // Each axis scale is the length of a basis column, so it is never negative. A mirrored
        // scale of (2,-1,3) comes back as (2,1,3).
        return new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
    }
}
