/*
 * Picks a UI Image's sprite out of a SpriteAtlas by name and redraws when either the name or the
 * atlas changes. SetMaterialDirty does the lookup, and it draws nothing while no sprite is
 * resolved.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// 아틀라스를 사용하기 위한 유니티 UI 이미지 컴포넌트
/// </summary>
public class AtlasImage : Image
{
    public string m_SpriteName;

    [SerializeField] 
    private SpriteAtlas m_spriteAtlas;

    private string m_lastSpriteName;

    /// <summary>
    /// 스프라이트 이름
    /// </summary>
    public string spriteName
    {
        get { return m_SpriteName; }
        set
        {
            if (m_SpriteName != value)
            {
                m_SpriteName = value;
                SetAllDirty();
            }
        }
    }

    /// <summary>
    /// 스프라이트 아틀라스
    /// </summary>
    public SpriteAtlas spriteAtlas
    {
        get { return m_spriteAtlas; }
        set
        {
            if (m_spriteAtlas != value)
            {
                m_spriteAtlas = value;
                SetAllDirty();
            }
        }
    }

    protected AtlasImage() { }
    
    public override void SetMaterialDirty()
    {
        // If the name is unchanged since the last lookup but a sprite is present, the name is read
        // back from that sprite, so assigning `sprite` directly also updates spriteName.
        // SpriteAtlas.GetSprite returns clones whose names end in "(Clone)", so that suffix is
        // stripped.
        if (m_lastSpriteName == spriteName && sprite)
        {
            m_SpriteName = sprite.name.Replace("(Clone)", "");
        }

        if (m_lastSpriteName != spriteName)
        {
            m_lastSpriteName = spriteName;
            // A name missing from the atlas, or no atlas at all, leaves sprite null, and
            // OnPopulateMesh then clears the mesh.
            sprite = spriteAtlas ? spriteAtlas.GetSprite(spriteName) : null;
        }

        base.SetMaterialDirty();
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        if (!overrideSprite)
        {
            // 비워 두지 않으면 기본 흰색 사각형이 표시됩니다.
            toFill.Clear();
            return;
        }

        base.OnPopulateMesh(toFill);
    }
}
