using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the location where the view will appear on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The view will be horizontally centered and drawn at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The view will be horizontally centered and drawn at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The view will be drawn flush against the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The view will be drawn flush against the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The view will be drawn flush against the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The view will be drawn flush against the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}
