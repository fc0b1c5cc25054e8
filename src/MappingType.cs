/*
 * Lists field data and input kinds, each tagged with a short Description string; Text is 0, so an
 * unset value reads as Text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace rental
{
    public enum MappingType
    {
        /// <summary>
        /// AutoID is -1, below all the other values, which run from 0 to 12.
        /// </summary>
        [Description("AutoID")]AutoID =-1,
        [Description("text")]Text = 0,
        [Description("number")]Number = 1,
        [Description("date")]Date = 2,
        [Description("time")]Time = 3,
        [Description("datetime")]DateTime = 4,
        [Description("truefalse")]TrueFalse = 5,
        [Description("combobox")]ComboBox = 6,
        [Description("selection")]Selection = 7,
        [Description("textarea")]TextArea = 8,
        [Description("comboboxtext")]ComboBoxText = 9,
        /// <summary>
        /// From File onward the Description strings are capitalised, unlike the lowercase ones
        /// above.
        /// </summary>
        [Description("File")]File = 10,
        [Description("List")]List = 11,
        [Description("PlaceHolder")]PlaceHolder = 12
    }
}
