/*
 * Holds the sorting layer names used for sprites, as string constants grouped under SortingLayer.
 */
using UnityEngine;

public class SpriteHelper {

    public class SortingLayer {
        public const string LINE = "Line";
        public const string CARD = "Card_0";
        public const string CARD_MASK = "CardMask";
        public const string RECT = "Rect";
		
	}
}
