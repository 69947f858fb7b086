/*
 * Extends UI Text so that inline tags of the form <quad emoji=name size=h width=ratio
 * downOffset=dy/> show an image in place of the tag. Whenever vertices are marked dirty, the text
 * is parsed into tag records and a pool of child Images is matched to them by index. The mesh pass
 * removes each tag's glyph vertices and records a position per tag, and the next LateUpdate moves
 * the images there. Tag records, images and positions are paired by list index.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 自定义富文本
/// </summary>
public class MyRichText : Text
{
    /// <summary>
    /// One parsed tag: image name, height, width ratio, vertical shift, and the tag's character
    /// index and length in the text, used to find its vertices at six per character.
    /// </summary>
    public struct QuadProperty
    {
        public string imgName;
        public float imgHight;
        public float imgWeight;
        public float hightOffSet;
        public int startIndex;
        public int quaLenght;
    }
    private List<GameObject> imgGoList = new List<GameObject>();
    private List<QuadProperty> qualist = new List<QuadProperty>();
    private List<Vector3> posList=  new List<Vector3>();
    /// <summary>
    /// Set by every mesh rebuild and cleared by LateUpdate, so positions are applied once per
    /// rebuild.
    /// </summary>
    private bool m_isEmojiDirty = true;
    private static readonly Regex s_RegexInline = new Regex(@"<quad emoji=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) downOffset=(.+?)/>", RegexOptions.Singleline);

    /// <summary>
    /// Swaps a plain Text for this class on the same GameObject, copying its text, font and layout
    /// settings; returns null for null input. The old component is destroyed immediately because
    /// Unity allows only one Graphic per GameObject.
    /// </summary>
    public static MyRichText CreateAndReplaceRichText(Text txt)
    {
        if (txt == null)
        {
            return null;
        }
        string text = txt.text;
        Font font = txt.font;
        FontStyle fontStyle = txt.fontStyle;
        int fontSize = txt.fontSize;
        float lineSpacing = txt.lineSpacing;
        TextAnchor alignment = txt.alignment;
        bool alignByGeometry = txt.alignByGeometry;
        HorizontalWrapMode horizontalOverflow = txt.horizontalOverflow;
        VerticalWrapMode verticalOverflow = txt.verticalOverflow;
        bool resizeTextForBestFit = txt.resizeTextForBestFit;
        Color color = txt.color;
        bool raycastTarget = txt.raycastTarget;
        GameObject gameObject = txt.gameObject;
        Object.DestroyImmediate(txt);
        MyRichText myRichText = gameObject.AddComponent<MyRichText>();
        myRichText.text = text;
        myRichText.font = font;
        myRichText.fontSize = fontSize;
        myRichText.fontStyle = fontStyle;
        myRichText.lineSpacing = lineSpacing;
        myRichText.alignment = alignment;
        myRichText.alignByGeometry = alignByGeometry;
        myRichText.horizontalOverflow = horizontalOverflow;
        myRichText.verticalOverflow = verticalOverflow;
        myRichText.resizeTextForBestFit = resizeTextForBestFit;
        myRichText.color = color;
        myRichText.raycastTarget = raycastTarget;
        myRichText.supportRichText = true;
        return myRichText;
    }

    /// <summary>
    /// The base call queues the mesh rebuild, then tags are re-parsed and images assigned before
    /// OnPopulateMesh reads the same lists.
    /// </summary>
    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        GetRegexMatchVal(this.text);
        CreateRegexMatchImg();
    }

    private void GetRegexMatchVal(string text)
    {
        // Rebuilt on each call; text without tags leaves it empty, which hides all images.
        qualist.Clear();
        if (s_RegexInline.IsMatch(text))
        {
            for (Match match = s_RegexInline.Match(text); match.Success; match = match.NextMatch())
            {
                int count = match.Groups.Count;
                if (count < 5)
                {
                    Debug.LogError("数值不匹配：" + count);
                    break;
                }
                QuadProperty item = default(QuadProperty);
                // A 60-character tag starting at character 4 gives startIndex 4 and quaLenght 60.
                item.startIndex = match.Index;
                item.imgName = match.Groups[1].Value;
                // Numbers are read in the invariant culture; a trailing '%', which the size pattern
                // accepts, is dropped.
                item.imgHight = float.Parse(match.Groups[2].Value.TrimEnd('%'), CultureInfo.InvariantCulture);
                item.imgWeight = float.Parse(match.Groups[3].Value.TrimEnd('%'), CultureInfo.InvariantCulture);
                // downOffset matches any text, so float.Parse throws when it is not a number.
                item.hightOffSet = float.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture);
                item.quaLenght = match.Length;
                qualist.Add(item);
            }
        }
    }

    /// <summary>
    /// Reuses images by index, creates child images when tags outnumber them, and hides the
    /// surplus; the pool only grows.
    /// </summary>
    private void CreateRegexMatchImg()
    {
        if (qualist == null || qualist.Count <= 0)
        {
            for (int i = 0; i < imgGoList.Count; i++)
            {
                imgGoList[i].SetActive(false);
            }
            return;
        }
        if (this.transform == null)
        {
            return;
        }
        for (int j = 0; j < qualist.Count; j++)
        {
            GameObject imgGo = null;
            if (j < imgGoList.Count)
            {
                imgGo = imgGoList[j];
                imgGo.SetActive(true);
            }
            else
            {
                imgGo = new GameObject("RechImg");
                imgGo.AddComponent<RectTransform>();
                imgGo.AddComponent<Image>();
                imgGo.transform.SetParent(base.transform);
                imgGo.transform.localScale = Vector3.one;
                imgGo.transform.localPosition = Vector3.zero;
                imgGo.transform.localRotation = Quaternion.identity;
                imgGoList.Add(imgGo);
            }
            RectTransform rectTran = imgGo.GetComponent<RectTransform>();
            // The width value is multiplied by the height, so it acts as an aspect ratio: size=30
            // width=1.5 gives a 45 by 30 box.
            rectTran.sizeDelta = new Vector2(qualist[j].imgWeight * qualist[j].imgHight, qualist[j].imgHight);
            LoadSpriteManager.LoadSpriteByName(imgGo.GetComponent<Image>(), qualist[j].imgName, false);
        }
        for (int k = qualist.Count; k < imgGoList.Count; k++)
        {
            imgGoList[k].SetActive(false);
        }
    }

    /// <summary>
    /// The base Text builds two triangles, six vertices, per character; each tag's vertices are
    /// found from its character index, and its whole range is then removed so the tag text is not
    /// drawn.
    /// </summary>
    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        posList.Clear();
        base.OnPopulateMesh(toFill);
            
        if (qualist == null || qualist.Count <= 0)
        {
            return;
        }
        List<UIVertex> stream = new List<UIVertex>();
        toFill.GetUIVertexStream(stream);
        for (int i = 0; i < qualist.Count; i++)
        {
            QuadProperty quadProperty = qualist[i];
            GameObject imgGo = imgGoList[i];
            // A tag at character 4 starts at vertex 24; a tag with no vertices after its own six
            // is skipped and gets no position.
            int firstVertex = quadProperty.startIndex * 6;
            if (firstVertex + 6 >= stream.Count)
            {
                continue;
            }
            for (int j = firstVertex; j < firstVertex + 6; j++)
            {
                UIVertex vertex = stream[j];
                vertex.uv0 = Vector2.zero;
                stream[j] = vertex;
            }
            // Vertices firstVertex and firstVertex+2 are opposite corners of the glyph quad, so their midpoint is
            // its centre. downOffset is then added to y.
            int oppositeVertex = firstVertex + 2;
            if (oppositeVertex < stream.Count)
            {
                UIVertex oppositeCorner = stream[oppositeVertex];
                UIVertex firstCorner = stream[firstVertex];
                float x = (oppositeCorner.position.x + firstCorner.position.x) * 0.5f;
                float y = (oppositeCorner.position.y + firstCorner.position.y) * 0.5f + quadProperty.hightOffSet;
                posList.Add(new Vector3(x, y, 0f));
            }
        }
        // Runs from the last tag back so earlier offsets are not shifted by removed ranges; a
        // 60-character tag at character 4 removes vertices 24 to 383.
        for (int i = qualist.Count - 1; i >= 0; i--)
        {
            QuadProperty quadProperty = qualist[i];
            int removeStart = quadProperty.startIndex * 6;
            int removeCount = quadProperty.quaLenght * 6;
            if (removeStart + removeCount <= stream.Count)
            {
                stream.RemoveRange(removeStart, removeCount);
            }
        }
        toFill.Clear();
        toFill.AddUIVertexTriangleStream(stream);
        m_isEmojiDirty = true;
    }

    /// <summary>
    /// If no tag got a position, the images keep their previous state.
    /// </summary>
    private void LateUpdate()
    {
        if (!m_isEmojiDirty)
        {
            return;
        }
        m_isEmojiDirty = false;
        if (posList.Count <= 0)
        {
            return;
        }
        // Tags come in text order, so the ones skipped above (cut off by overflow) are the last;
        // their images have no position and are hidden.
        for (int i = 0; i < qualist.Count; i++)
        {
            QuadProperty quadProperty = qualist[i];
            GameObject imgGo = imgGoList[i];
            imgGo.SetActive(i < posList.Count);
            if (i >= posList.Count)
                continue;
            RectTransform rectTran = imgGo.GetComponent<RectTransform>();
            rectTran.localPosition = posList[i];
        }
    }
}
