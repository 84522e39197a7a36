/*
 * An input field with right-to-left text handling and an emoji-free validation mode. Each label
 * update re-detects whether the text contains RTL characters. That flag then swaps the left and
 * right arrow keys and mirrors the caret and selection indices, so the caret and highlight land on
 * the glyphs as drawn. In NonEmoji mode only letters, digits and a fixed symbol list are accepted.
 * Drawing the caret also reports its screen position to the IME composition cursor.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace RALVEREL.UI
{
public class GGInputField_Default : BaseInputField
{
	static readonly Regex emoziRegex = new Regex(@"(\u00a9|\u00ae|\ud83c[\ud000-\udfff]|\ud83d[\ud000-\udfff]|\ud83e[\ud000-\udfff])");

	/// <summary>
	/// Set in UpdateLabel and read by KeyPressed, GenerateCaret and GenerateHighlight, so they all
	/// follow the direction of the text as last drawn.
	/// </summary>
	private bool m_IsContainRTL = false;

	private TMP_InputField key;

	/// <summary>
	/// Symbols, space and currency signs accepted in NonEmoji mode besides letters and digits;
	/// Contains scans this array linearly for each typed character.
	/// </summary>
	static readonly char[] specialKey =
	{
		'!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '+', '{', '}', '|', 
		':', '"', '<', '>', '?', '~', '`', '\'', '-', '=', '[', ']', '\\', ';', 
		',', '.', '/', ' ', '¢', '€', '£', '¥', '₩','₽', '₹', '¤', '₱', '₦', 'ƒ',
		'₮', '¢', '৲', '₨', '௹', '฿', '៛', '₪', '₫', '₭', '₲', '₴', '﷼', '≋', 
		'₿', 'Ł', 'Ð', '₳'
	};
	
	protected override char Validate(string text, int pos, char ch)
	{
		if (characterValidation == CharacterValidation.NonEmoji)
		{
			// Any other character, such as an emoji surrogate half or a control character, becomes
			// '\0', which the field does not append.
			var isDigit = Char.IsLetterOrDigit(ch);
			var isSpecialKey = specialKey.Contains(ch);
			return isDigit || isSpecialKey ? ch : '\0';
		}
		return base.Validate(text, pos, ch);
	}
	
	protected override void UpdateLabel()
	{
		m_IsContainRTL = GGText_Rtl.IsRtl(text);
		base.UpdateLabel();
	}
	
	protected override EditState KeyPressed(Event evt)
	{
		EventModifiers modifiers = evt.modifiers;
		// On macOS, Command plays the role of Control.
		bool ctrl = ((SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX) ? ((modifiers & EventModifiers.Command) != 0) : ((modifiers & EventModifiers.Control) != 0));
		bool shift = (modifiers & EventModifiers.Shift) != 0;
		bool alt = (modifiers & EventModifiers.Alt) != 0;
		bool ctrlOnly = ctrl && !alt && !shift;
		bool shiftOnly = shift && !ctrl && !alt;

		// Without an active event system, editing ends instead of handling the key.
		if (EventSystem.current == null)
		{
			return EditState.Finish;
		}
		
		KeyCode keyCode = evt.keyCode;
		switch (keyCode)
		{
			// Tab moves focus to the selectable below and is consumed even when none exists.
			case KeyCode.Tab:
				{
					Selectable selectOnDown = FindSelectableOnDown();
					if (selectOnDown != null)
					{
						EventSystem.current.SetSelectedGameObject(selectOnDown.gameObject);
					}
					return EditState.Continue;
				}

			case KeyCode.LeftArrow:
				{
					// In RTL text the visual left is the logical next character, so the two arrows
					// swap methods; shift and ctrl are passed on unchanged.
					if (m_IsContainRTL)
					{
						MoveRight(shift, ctrl);
					}
					else
					{
						MoveLeft(shift, ctrl);
					}
					
					return EditState.Continue;
				}
			    
			case KeyCode.RightArrow:
				{
					if (m_IsContainRTL)
					{
						MoveLeft(shift, ctrl);
					}
					else
					{
						MoveRight(shift, ctrl);
					}
					return EditState.Continue;
				}
		}
		
		// All other keys, including editing and clipboard shortcuts, fall through to the base
		// handling.
		return base.KeyPressed(evt);
	}
	
	protected override void GenerateCaret(VertexHelper vbo, Vector2 roundingOffset)
	    {
	        if (!m_CaretVisible)
	        {
	        	return;
	        }

	        if (m_CursorVerts == null)
	        {
		        CreateCursorVerts();
	        }
	        
	        var caretWidth = m_CaretWidth;
	        // Caret index relative to the first drawn character, clamped to 0 when scrolling puts
	        // the caret before the visible start.
	        var pos = Mathf.Max(0, caretPositionInternal - m_DrawStart);
	        var generator = m_TextComponent.cachedTextGenerator;
	        if (generator == null)
	        {
	        	return;
	        }
	        
	        if(generator.lineCount == 0) return;

	        if (m_IsContainRTL)
	        {
		        // Mirrors the index for RTL: with 10 generated characters and position 2, the
		        // caret goes to glyph 10 - 2 - 1 = 7, clamped at 0.
		        pos = Math.Max(0, generator.characterCount - pos - 1);
	        }
	        
	        Vector2 cursorPos = Vector2.zero;
	       
	        

	        // A position past the last generated character leaves x at 0.
	        if (pos < generator.characters.Count)
	        {
		        UICharInfo charInfo = generator.characters[pos];
		        cursorPos.x = charInfo.cursorPos.x;
	        }
	        
	        // Generator positions are in pixels; dividing by pixelsPerUnit gives the text rect's
	        // units.
	        cursorPos.x /= m_TextComponent.pixelsPerUnit;

	        if (cursorPos.x > m_TextComponent.rectTransform.rect.xMax)
	        {
		        cursorPos.x = m_TextComponent.rectTransform.rect.xMax;
	        }
	        
	        // The caret's line supplies the top and height of the caret quad.
	        int charLine = DetermineCharacterLine(pos, generator);
	        cursorPos.y = generator.lines[charLine].topY / m_TextComponent.pixelsPerUnit;
	        float height = generator.lines[charLine].height / m_TextComponent.pixelsPerUnit;

	        for (int i = 0; i < m_CursorVerts.Length; i++)
	        {
		        m_CursorVerts[i].color = caretColor;
	        }

	        // Corners run counter-clockwise from bottom-left, spanning x to x + caretWidth and
	        // lineTop - height to lineTop.
	        m_CursorVerts[0].position = new Vector3(cursorPos.x, cursorPos.y - height, 0.0f);
	        m_CursorVerts[1].position = new Vector3(cursorPos.x + caretWidth, cursorPos.y - height, 0.0f);
	        m_CursorVerts[2].position = new Vector3(cursorPos.x + caretWidth, cursorPos.y, 0.0f);
	        m_CursorVerts[3].position = new Vector3(cursorPos.x, cursorPos.y, 0.0f);

	        if (roundingOffset != Vector2.zero)
	        {
		        for (int i = 0; i < m_CursorVerts.Length; i++)
		        {
			        UIVertex uiVertex = m_CursorVerts[i];
			        uiVertex.position.x += roundingOffset.x;
			        uiVertex.position.y += roundingOffset.y;
		        }
	        }

	        vbo.AddUIVertexQuad(m_CursorVerts);

	        // The IME position has a top-left origin, so y is flipped against the height of the
	        // canvas's target display when that is a secondary display.
	        int screenHeight = Screen.height;
	        int displayIndex = m_TextComponent.canvas.targetDisplay;
	        if (displayIndex > 0 && displayIndex < Display.displays.Length)
	        {
		        screenHeight = Display.displays[displayIndex].renderingHeight;
	        }

	        Camera cam = m_TextComponent.canvas.renderMode == RenderMode.ScreenSpaceOverlay
		        ? null
		        : m_TextComponent.canvas.worldCamera;

	        Vector3 convertPos = m_CachedInputRenderer.gameObject.transform.TransformPoint(m_CursorVerts[0].position);
	        Vector2 pos2 = RectTransformUtility.WorldToScreenPoint(cam, convertPos);
	        pos2.y = screenHeight - pos2.y;
	        if (input != null)
	        {
		        input.compositionCursorPos = pos2;
	        }
	    }
	
	protected override void GenerateHighlight(VertexHelper vbo, Vector2 roundingOffset)
	{
		// Selection ends relative to the first drawn character, as in GenerateCaret.
		int start = Mathf.Max(0, caretPositionInternal - m_DrawStart);
		int end = Mathf.Max(0, caretSelectPositionInternal - m_DrawStart);

		if (m_IsContainRTL)
		{
			// RTL mirrors both ends against the text length: length 8 with ends 2 and 5 gives 6
			// and 3, which the swap below reorders.
			start = text.Length - start;
			end = text.Length - end;
		}
		
		// Ensure pos is always less then selPos to make the code simpler
		if (start > end)
		{
			var temp = start;
			start = end;
			end = temp;
		}
		// From here on, end is inclusive and is the index of the last highlighted character.
		end -= 1;

		TextGenerator gen = m_TextComponent.cachedTextGenerator;
		
		if (gen.lineCount <= 0)
		{
			return;
		}
		
		int charLineNum = DetermineCharacterLine(start, gen);
		int charEndNum = GetLineEndPosition(gen, charLineNum);

		UIVertex uiVertex = UIVertex.simpleVert;
		uiVertex.uv0 = Vector2.zero;
		uiVertex.color = selectionColor;
		
		// One rectangle is emitted each time a line end or the selection end is reached, and the
		// next one starts on the following line.
		for (var i = start; i <= end && i < gen.characterCount; i++)
		{
			if (i == charEndNum || i == end)
			{
				UICharInfo startCharInfo = gen.characters[start];
				UICharInfo endCharInfo = gen.characters[i];
				Vector2 startPos = new Vector2(startCharInfo.cursorPos.x / m_TextComponent.pixelsPerUnit, gen.lines[charLineNum].topY / m_TextComponent.pixelsPerUnit);

				Vector2 endPos =
					new Vector2(
						(endCharInfo.cursorPos.x + endCharInfo.charWidth) / m_TextComponent.pixelsPerUnit,
						startPos.y - (gen.lines[charLineNum].height / m_TextComponent.pixelsPerUnit));

				// An end outside the text rect on either side is pinned to the right edge.
				if (endPos.x > m_TextComponent.rectTransform.rect.xMax || endPos.x < m_TextComponent.rectTransform.rect.xMin )
				{
					endPos.x = m_TextComponent.rectTransform.rect.xMax;
				}
				
				// Start and end of this highlight
				int startIndex = vbo.currentVertCount;
				// Four vertices from bottom-left and two triangles form the rectangle for this
				// line.
				uiVertex.position = new Vector3(startPos.x, endPos.y, 0) + (Vector3)roundingOffset;
				vbo.AddVert(uiVertex);

				uiVertex.position = new Vector3(endPos.x, endPos.y, 0) + (Vector3)roundingOffset;
				vbo.AddVert(uiVertex);

				uiVertex.position = new Vector3(endPos.x, startPos.y, 0) + (Vector3)roundingOffset;
				vbo.AddVert(uiVertex);

				uiVertex.position = new Vector3(startPos.x, startPos.y, 0) + (Vector3)roundingOffset;
				vbo.AddVert(uiVertex);
				
				vbo.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
				vbo.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
				
				start = i + 1;
				charLineNum++;
				charEndNum = GetLineEndPosition(gen, charLineNum);
			}
		}
	}
}
}
