/*
 * Packs the compiled query's lookup tables into one byte array, built once when the class is first
 * initialized, through QueryStaticData.Encode. Code across the partial class reaches these tables
 * only by index. GetAtomizedName(i) reads names, GetNameFilter(i) reads filters, and
 * IsGlobalComputed(n) or SetGlobalValue(n) address a global slot. For example, decimalFormat70 to
 * decimalFormat74 cache their formatters in slots 70 to 74, and WriteListLevelBullet walks filter
 * 50, which is text:list-style. Every table is positional, so an entry's meaning is fixed only by
 * where it stands.
 */
using System;

// The static data of the compiled query (see build/QueryStaticData.cs): the names table behind
// GetAtomizedName(i), the name filters behind GetNameFilter(i), the query types, the global slots
// and the early-bound objects. Each entry's index is in its comment; namespace URIs are names too.
public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Callers pass these indices as literal numbers, often as a local-name and namespace pair,
    /// such as (38, 6) for style:style or (40, 6) for style:name. Inserting or removing an entry
    /// shifts every later index and silently retargets those calls, so new names go at the end.
    /// Some strings repeat at several indices, for example "list-style" at 132, 332 and 404, and
    /// "stroke-dash" at 69 and 314. Each index is still its own entry: WriteDashPreset iterates
    /// 314, and filters 50 and 60 point at 332 and 404. FindStyleByName picks 43
    /// (office:document-styles) for styles.xml and 139 (office:document-content) for any other
    /// file.
    /// </summary>
    private static readonly string[] names = {
        "document-meta", // 0
        "urn:oasis:names:tc:opendocument:xmlns:office:1.0", // 1
        "meta", // 2
        "generator", // 3
        "urn:oasis:names:tc:opendocument:xmlns:meta:1.0", // 4
        "master-page", // 5
        "urn:oasis:names:tc:opendocument:xmlns:style:1.0", // 6
        "master-styles", // 7
        "", // 8
        "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", // 9
        "", // 10
        "", // 11
        "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", // 12
        "", // 13
        "", // 14
        "", // 15
        "p", // 16
        "urn:oasis:names:tc:opendocument:xmlns:text:1.0", // 17
        "id", // 18
        "", // 19
        "", // 20
        "", // 21
        "", // 22
        "", // 23
        "event-listeners", // 24
        "event-listener", // 25
        "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", // 26
        "style-name", // 27
        "", // 28
        "href", // 29
        "http://www.w3.org/1999/xlink", // 30
        "custom-shape", // 31
        "g", // 32
        "", // 33
        "", // 34
        "", // 35
        "", // 36
        "graphic-properties", // 37
        "style", // 38
        "automatic-styles", // 39
        "name", // 40
        "parent-style-name", // 41
        "", // 42
        "document-styles", // 43
        "styles", // 44
        "", // 45
        "urn:oasis:names:tc:opendocument:xmlns:table:1.0", // 46
        "", // 47
        "", // 48
        "body", // 49
        "", // 50
        "", // 51
        "", // 52
        "paragraph-properties", // 53
        "", // 54
        "", // 55
        "", // 56
        "", // 57
        "", // 58
        "opacity", // 59
        "fill", // 60
        "fill-color", // 61
        "fill-image-name", // 62
        "repeat", // 63
        "fill-gradient-name", // 64
        "stroke-opacity", // 65
        "stroke", // 66
        "stroke-color", // 67
        "stroke-width", // 68
        "stroke-dash", // 69
        "", // 70
        "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", // 71
        "", // 72
        "", // 73
        "", // 74
        "", // 75
        "", // 76
        "", // 77
        "writing-mode", // 78
        "wrap-option", // 79
        "auto-grow-height", // 80
        "auto-grow-width", // 81
        "marker", // 82
        "d", // 83
        "text-properties", // 84
        "font-size", // 85
        "a", // 86
        "list-item", // 87
        "list", // 88
        "enable-numbering", // 89
        "padding-left", // 90
        "padding-top", // 91
        "padding-right", // 92
        "padding-bottom", // 93
        "span", // 94
        "", // 95
        "", // 96
        "", // 97
        "", // 98
        "", // 99
        "", // 100
        "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", // 101
        "", // 102
        "", // 103
        "", // 104
        "", // 105
        "", // 106
        "", // 107
        "", // 108
        "", // 109
        "", // 110
        "", // 111
        "", // 112
        "", // 113
        "", // 114
        "", // 115
        "", // 116
        "", // 117
        "image", // 118
        "class", // 119
        "text-box", // 120
        "", // 121
        "", // 122
        "", // 123
        "", // 124
        "direction", // 125
        "", // 126
        "", // 127
        "node-type", // 128
        "", // 129
        "", // 130
        "fill-image", // 131
        "list-style", // 132
        "", // 133
        "level", // 134
        "color", // 135
        "list-level-style-number", // 136
        "", // 137
        "", // 138
        "document-content", // 139
        "", // 140
        "", // 141
        "", // 142
        "", // 143
        "", // 144
        "language-asian", // 145
        "country-asian", // 146
        "text-position", // 147
        "", // 148
        "margin-left", // 149
        "", // 150
        "", // 151
        "", // 152
        "", // 153
        "", // 154
        "", // 155
        "", // 156
        "font-family", // 157
        "", // 158
        "", // 159
        "font-weight", // 160
        "font-style", // 161
        "letter-kerning", // 162
        "text-shadow", // 163
        "text-line-through-style", // 164
        "text-line-through-type", // 165
        "text-underline-color", // 166
        "text-indent", // 167
        "text-align", // 168
        "text-underline-type", // 169
        "text-underline-style", // 170
        "text-underline-width", // 171
        "", // 172
        "", // 173
        "", // 174
        "", // 175
        "presentation", // 176
        "page", // 177
        "list-level-properties", // 178
        "space-before", // 179
        "", // 180
        "line-break", // 181
        "", // 182
        "default-cell-style-name", // 183
        "", // 184
        "", // 185
        "", // 186
        "", // 187
        "drawing", // 188
        "frame", // 189
        "", // 190
        "", // 191
        "", // 192
        "", // 193
        "", // 194
        "", // 195
        "", // 196
        "textarea-vertical-align", // 197
        "textarea-horizontal-align", // 198
        "", // 199
        "settings", // 200
        "", // 201
        "", // 202
        "", // 203
        "", // 204
        "", // 205
        "", // 206
        "", // 207
        "drawing-page-properties", // 208
        "date-time", // 209
        "fill-image-width", // 210
        "fill-image-height", // 211
        "fill-image-ref-point", // 212
        "", // 213
        "show", // 214
        "pages", // 215
        "rect", // 216
        "", // 217
        "line", // 218
        "", // 219
        "", // 220
        "", // 221
        "", // 222
        "text-style-name", // 223
        "", // 224
        "", // 225
        "sound", // 226
        "", // 227
        "", // 228
        "", // 229
        "", // 230
        "", // 231
        "", // 232
        "", // 233
        "", // 234
        "date", // 235
        "", // 236
        "", // 237
        "", // 238
        "", // 239
        "", // 240
        "", // 241
        "", // 242
        "table-row", // 243
        "table-cell", // 244
        "", // 245
        "data-style-name", // 246
        "page-number", // 247
        "", // 248
        "", // 249
        "", // 250
        "", // 251
        "", // 252
        "", // 253
        "", // 254
        "", // 255
        "", // 256
        "", // 257
        "", // 258
        "num-format", // 259
        "num-prefix", // 260
        "num-suffix", // 261
        "start-value", // 262
        "", // 263
        "", // 264
        "", // 265
        "", // 266
        "", // 267
        "", // 268
        "", // 269
        "", // 270
        "", // 271
        "stroke-linejoin", // 272
        "marker-start", // 273
        "marker-start-width", // 274
        "", // 275
        "", // 276
        "", // 277
        "end-color", // 278
        "start-color", // 279
        "angle", // 280
        "covered-table-cell", // 281
        "number-columns-spanned", // 282
        "template-name", // 283
        "use-first-column-styles", // 284
        "start-shape", // 285
        "end-shape", // 286
        "start-glue-point", // 287
        "end-glue-point", // 288
        "", // 289
        "", // 290
        "", // 291
        "", // 292
        "", // 293
        "", // 294
        "", // 295
        "", // 296
        "", // 297
        "", // 298
        "", // 299
        "margin-top", // 300
        "margin-bottom", // 301
        "line-height", // 302
        "tab-stops", // 303
        "tab-stop", // 304
        "position", // 305
        "type", // 306
        "letter-spacing", // 307
        "cx", // 308
        "cy", // 309
        "x", // 310
        "y", // 311
        "width", // 312
        "height", // 313
        "stroke-dash", // 314
        "dots1", // 315
        "dots1-length", // 316
        "dots2", // 317
        "dots2-length", // 318
        "", // 319
        "marker-start-width", // 320
        "", // 321
        "", // 322
        "", // 323
        "", // 324
        "", // 325
        "", // 326
        "", // 327
        "", // 328
        "action", // 329
        "preset-class", // 330
        "preset-id", // 331
        "list-style", // 332
        "list-level-style-bullet", // 333
        "bullet-char", // 334
        "enhanced-geometry", // 335
        "", // 336
        "row-height", // 337
        "table-row-properties", // 338
        "language", // 339
        "country", // 340
        "", // 341
        "", // 342
        "c", // 343
        "", // 344
        "", // 345
        "font-name", // 346
        "", // 347
        "border", // 348
        "table-cell-properties", // 349
        "padding", // 350
        "notes", // 351
        "master-page-name", // 352
        "", // 353
        "", // 354
        "", // 355
        "", // 356
        "page-layout-name", // 357
        "x1", // 358
        "y1", // 359
        "x2", // 360
        "y2", // 361
        "page-layout", // 362
        "page-layout-properties", // 363
        "page-width", // 364
        "page-height", // 365
        "title", // 366
        "creator", // 367
        "http://purl.org/dc/elements/1.1/", // 368
        "table-column", // 369
        "number-columns-repeated", // 370
        "table", // 371
        "drawing-page-properties", // 372
        "object", // 373
        "object-ole", // 374
        "use-footer-name", // 375
        "use-date-time-name", // 376
        "", // 377
        "", // 378
        "", // 379
        "", // 380
        "", // 381
        "", // 382
        "", // 383
        "", // 384
        "", // 385
        "", // 386
        "", // 387
        "", // 388
        "", // 389
        "", // 390
        "", // 391
        "", // 392
        "", // 393
        "", // 394
        "", // 395
        "", // 396
        "", // 397
        "", // 398
        "", // 399
        "letter-spacing", // 400
        "list-level-style-bullet", // 401
        "", // 402
        "bullet-char", // 403
        "list-style", // 404
        "", // 405
        "tab", // 406
        "s", // 407
        "c", // 408
        "", // 409
        "", // 410
        "x", // 411
        "y", // 412
        "width", // 413
        "height", // 414
        "targetElement", // 415
        "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", // 416
        "marker-end", // 417
        "marker-end-width", // 418
        "enhanced-geometry", // 419
        "type", // 420
        "object-ole", // 421
        "table-cell-properties", // 422
        "vertical-align", // 423
        "background-color", // 424
        "master-page-name", // 425
        "", // 426
        "", // 427
        "ellipse", // 428
        "custom-shape", // 429
        "", // 430
        "date", // 431
        "", // 432
        "num-format", // 433
        "num-suffix", // 434
        "object", // 435
        "", // 436
        "", // 437
        "", // 438
        "", // 439
        "", // 440
        "", // 441
        "", // 442
        "", // 443
        "", // 444
        "", // 445
        "", // 446
        "", // 447
        "", // 448
        "", // 449
        "", // 450
        "", // 451
        "", // 452
        "", // 453
        "", // 454
        "", // 455
        "", // 456
        "", // 457
        "", // 458
        "", // 459
        "", // 460
        "", // 461
        "", // 462
        "", // 463
        "", // 464
        "", // 465
        "", // 466
        "", // 467
        "", // 468
        "", // 469
        "", // 470
        "", // 471
        "", // 472
        "", // 473
        "", // 474
        "", // 475
        "", // 476
        "", // 477
        "", // 478
        "", // 479
        "", // 480
        "", // 481
        "", // 482
        "", // 483
        "", // 484
        "", // 485
        "", // 486
        "", // 487
        "", // 488
        "", // 489
        "", // 490
        "", // 491
        "", // 492
        "", // 493
        "", // 494
        "", // 495
        "", // 496
        "", // 497
        "", // 498
        "", // 499
        "footer", // 500
        "footer-decl", // 501
        "gradient", // 502
        "par", // 503
        "seq", // 504
        "urn:oasis:names:tc:opendocument:xmlns:animation:1.0", // 505
        "handout-master", // 506
    };

    // Per name filter, the index of its local name and of its namespace URI in names.
    private static readonly int[,] filters = {
        { 5, 6 }, // 0: style:master-page
        { 8, 8 }, // 1 (unused)
        { 16, 17 }, // 2: text:p
        { 8, 8 }, // 3 (unused)
        { 38, 6 }, // 4: style:style
        { 8, 8 }, // 5 (unused)
        { 8, 8 }, // 6 (unused)
        { 8, 8 }, // 7 (unused)
        { 8, 8 }, // 8 (unused)
        { 8, 8 }, // 9 (unused)
        { 8, 8 }, // 10 (unused)
        { 8, 8 }, // 11 (unused)
        { 8, 8 }, // 12 (unused)
        { 8, 8 }, // 13 (unused)
        { 8, 8 }, // 14 (unused)
        { 8, 8 }, // 15 (unused)
        { 8, 8 }, // 16 (unused)
        { 8, 8 }, // 17 (unused)
        { 8, 8 }, // 18 (unused)
        { 8, 8 }, // 19 (unused)
        { 8, 8 }, // 20 (unused)
        { 8, 8 }, // 21 (unused)
        { 501, 26 }, // 22: presentation:footer-decl
        { 8, 8 }, // 23 (unused)
        { 8, 8 }, // 24 (unused)
        { 8, 8 }, // 25 (unused)
        { 8, 8 }, // 26 (unused)
        { 8, 8 }, // 27 (unused)
        { 8, 8 }, // 28 (unused)
        { 8, 8 }, // 29 (unused)
        { 8, 8 }, // 30 (unused)
        { 8, 8 }, // 31 (unused)
        { 8, 8 }, // 32 (unused)
        { 373, 9 }, // 33: draw:object
        { 374, 9 }, // 34: draw:object-ole
        { 8, 8 }, // 35 (unused)
        { 8, 8 }, // 36 (unused)
        { 500, 26 }, // 37: presentation:footer
        { 8, 8 }, // 38 (unused)
        { 8, 8 }, // 39 (unused)
        { 8, 8 }, // 40 (unused)
        { 8, 8 }, // 41 (unused)
        { 8, 8 }, // 42 (unused)
        { 8, 8 }, // 43 (unused)
        { 8, 8 }, // 44 (unused)
        { 8, 8 }, // 45 (unused)
        { 502, 9 }, // 46: draw:gradient
        { 8, 8 }, // 47 (unused)
        { 8, 8 }, // 48 (unused)
        { 8, 8 }, // 49 (unused)
        { 332, 17 }, // 50: text:list-style
        { 8, 8 }, // 51 (unused)
        { 8, 8 }, // 52 (unused)
        { 8, 8 }, // 53 (unused)
        { 8, 8 }, // 54 (unused)
        { 8, 8 }, // 55 (unused)
        { 8, 8 }, // 56 (unused)
        { 8, 8 }, // 57 (unused)
        { 8, 8 }, // 58 (unused)
        { 8, 8 }, // 59 (unused)
        { 404, 17 }, // 60: text:list-style
    };

    /// <summary>
    /// Index 1 is the type that XmlILStorageConverter.StringToAtomicValue(value, 1, runtime) gives
    /// every atomic string built in this class, for example in ShapeTextContext and
    /// WriteParagraphLinkRelationships. Reordering these entries would change the type of each such
    /// value.
    /// </summary>
    private static readonly string[] types = {
        QueryStaticData.ItemStar, // 0: the outputFile parameter (ChangeTypeXsltResult)
        QueryStaticData.String, // 1: xs:string (StringToAtomicValue)
        QueryStaticData.Double, // 2: xs:double (DoubleToAtomicValue)
    };

    // The names of the global slots, after the member computing each (for debugging only; the
    // count must exceed the highest slot).
    private static readonly string[] globals = {
        "outputFile", // 0
        "", // 1 (unused)
        "docGeneratorName", // 2
        "dot", // 3
        "dash", // 4
        "longDash", // 5
        "ratio015", // 6
        "ratio018", // 7
        "ratio02", // 8
        "ratio021", // 9
        "ratio025", // 10
        "ratio03", // 11
        "ratio031", // 12
        "ratio035", // 13
        "ratio04", // 14
        "decimalFormat15", // 15
        "decimalFormat16", // 16
        "decimalFormat17", // 17
        "decimalFormat18", // 18
        "decimalFormat19", // 19
        "decimalFormat20", // 20
        "decimalFormat21", // 21
        "decimalFormat22", // 22
        "decimalFormat23", // 23
        "decimalFormat24", // 24
        "decimalFormat25", // 25
        "decimalFormat26", // 26
        "decimalFormat27", // 27
        "decimalFormat28", // 28
        "decimalFormat29", // 29
        "decimalFormat30", // 30
        "decimalFormat31", // 31
        "decimalFormat32", // 32
        "decimalFormat33", // 33
        "decimalFormat34", // 34
        "decimalFormat35", // 35
        "decimalFormat36", // 36
        "decimalFormat37", // 37
        "decimalFormat38", // 38
        "decimalFormat39", // 39
        "decimalFormat40", // 40
        "decimalFormat41", // 41
        "decimalFormat42", // 42
        "decimalFormat43", // 43
        "decimalFormat44", // 44
        "decimalFormat45", // 45
        "decimalFormat46", // 46
        "decimalFormat47", // 47
        "decimalFormat48", // 48
        "decimalFormat49", // 49
        "decimalFormat50", // 50
        "decimalFormat51", // 51
        "decimalFormat52", // 52
        "decimalFormat53", // 53
        "decimalFormat54", // 54
        "decimalFormat55", // 55
        "decimalFormat56", // 56
        "decimalFormat57", // 57
        "decimalFormat58", // 58
        "decimalFormat59", // 59
        "decimalFormat60", // 60
        "", // 61 (unused)
        "", // 62 (unused)
        "", // 63 (unused)
        "", // 64 (unused)
        "", // 65 (unused)
        "", // 66 (unused)
        "", // 67 (unused)
        "", // 68 (unused)
        "", // 69 (unused)
        "decimalFormat70", // 70
        "decimalFormat71", // 71
        "decimalFormat72", // 72
        "decimalFormat73", // 73
        "decimalFormat74", // 74
    };

    /// <summary>
    /// This array is empty, so Encode receives no early-bound object names. The matching ebTypes
    /// array below is empty as well.
    /// </summary>
    private static readonly string[] earlyBound = new string[0];

    /// <summary>
    /// This initializer must stay below names, filters, types, globals and earlyBound. Static field
    /// initializers in one file run in textual order, so moving this line above them would hand
    /// Encode null arrays. The filters table holds index pairs into names; for example, row 22
    /// {501, 26} means presentation:footer-decl.
    /// </summary>
    private static byte[] staticData = QueryStaticData.Encode(names, filters, types, globals, earlyBound);
    /// <summary>
    /// The Type array from System that goes with earlyBound. Both are zero-length here.
    /// </summary>
    private static Type[] ebTypes = new Type[0];
}
