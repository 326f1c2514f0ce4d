// The static data of the compiled query: the names behind GetAtomizedName(i) (a namespace URI is a
// name like any other), the name filters behind GetNameFilter(i) (local name index, namespace index),
// the query types behind ChangeTypeXsltResult and the *ToAtomicValue(value, i, runtime) calls, the global slots
// (named after the member that computes each) and the early-bound objects (none).
// Each entry is worked out from the code that reads it; "" marks an index that nothing reads.
public static partial class SpreadsheetConverter2Oox {
  private static readonly string[] names = {
    "document-meta", // 0: office:document-meta (meta.xml root)
    "urn:oasis:names:tc:opendocument:xmlns:office:1.0", // 1: office namespace
    "meta", // 2: office:meta
    "user-defined", // 3: meta:user-defined
    "urn:oasis:names:tc:opendocument:xmlns:meta:1.0", // 4: meta namespace
    "chart", // 5: chart:chart / office:chart (filters 0, 1)
    "urn:oasis:names:tc:opendocument:xmlns:chart:1.0", // 6: chart namespace
    "data-pilot-table", // 7: table:data-pilot-table (filter 2)
    "urn:oasis:names:tc:opendocument:xmlns:table:1.0", // 8: table namespace
    "table", // 9: table:table; table:deletion/@table:table
    "name", // 10: table:name, style:name, config:name, meta:name, draw:name
    "cell-content-change", // 11: table:cell-content-change (filter 4)
    "id", // 12: table:id (key OldValue)
    "table-row", // 13: table:table-row (filter 5)
    "style", // 14: style:style (filter 6); number:style; draw:style
    "urn:oasis:names:tc:opendocument:xmlns:style:1.0", // 15: style namespace
    "family", // 16: style:family
    "config-item", // 17: config:config-item (filter 7)
    "urn:oasis:names:tc:opendocument:xmlns:config:1.0", // 18: config namespace
    "config-item-map-entry", // 19: config:config-item-map-entry
    "config-item-map-indexed", // 20: config:config-item-map-indexed
    "config-item-set", // 21: config:config-item-set
    "settings", // 22: office:settings
    "document-settings", // 23: office:document-settings
    "automatic-styles", // 24: office:automatic-styles
    "data-style-name", // 25: style:data-style-name
    "number-style", // 26: number:number-style (filter 14)
    "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", // 27: number (data style) namespace
    "table-rows", // 28: table:table-rows (filter 15)
    "table-header-rows", // 29: table:table-header-rows (filter 16)
    "series", // 30: chart:series (filter 17)
    "axis", // 31: chart:axis (filter 18)
    "table-cell", // 32: table:table-cell (filter 19)
    "style-name", // 33: table:style-name, draw:style-name, chart:style-name
    "text-style", // 34: number:text-style (filter 20)
    "percentage-style", // 35: number:percentage-style (filter 21)
    "currency-style", // 36: number:currency-style (filter 22)
    "date-style", // 37: number:date-style (filter 23)
    "time-style", // 38: number:time-style (filter 24)
    "font-face", // 39: style:font-face (filter 25)
    "a", // 40: text:a (filter 26)
    "urn:oasis:names:tc:opendocument:xmlns:text:1.0", // 41: text namespace
    "href", // 42: xlink:href
    "http://www.w3.org/1999/xlink", // 43: xlink namespace
    "page-layout", // 44: style:page-layout (filter 27)
    "map", // 45: style:map (filter 28)
    "document-content", // 46: office:document-content
    "body", // 47: office:body
    "spreadsheet", // 48: office:spreadsheet
    "cell-range-source", // 49: table:cell-range-source
    "editing-duration", // 50: meta:editing-duration (extended properties: TotalTime)
    "object", // 51: draw:object
    "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", // 52: draw namespace
    "frame", // 53: draw:frame (filter 30)
    "annotation", // 54: office:annotation (filter 31)
    "scenario", // 55: table:scenario
    "scenario-ranges", // 56: table:scenario-ranges
    "comment", // 57: table:comment
    "protected", // 58: table:protected
    "border-color", // 59: table:border-color
    "number-rows-repeated", // 60: table:number-rows-repeated
    "generator", // 61: meta:generator
    "number-columns-repeated", // 62: table:number-columns-repeated
    "p", // 63: text:p (filter 38)
    "consolidation", // 64: table:consolidation
    "function", // 65: table:function
    "source-cell-range-addresses", // 66: table:source-cell-range-addresses
    "target-cell-address", // 67: table:target-cell-address
    "content-validation-name", // 68: table:content-validation-name
    "table-row-group", // 69: table:table-row-group (filter 50)
    "text-box", // 70: draw:text-box (filter 46)
    "condition", // 71: table:condition, style:condition
    "shapes", // 72: table:shapes (filter 52)
    "", // 73
    "cell-count", // 74: meta:cell-count
    "", // 75
    "", // 76
    "filter", // 77: table:filter
    "", // 78
    "target-range-address", // 79: table:target-range-address
    "filter-condition", // 80: table:filter-condition (filter 36)
    "filter-or", // 81: table:filter-or
    "operator", // 82: table:operator
    "field-number", // 83: table:field-number
    "filter-and", // 84: table:filter-and
    "value", // 85: table:value
    "sort", // 86: table:sort
    "orientation", // 87: table:orientation
    "", // 88
    "", // 89
    "", // 90
    "", // 91
    "", // 92
    "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", // 93: fo namespace
    "", // 94
    "", // 95
    "master-styles", // 96: office:master-styles
    "master-page", // 97: style:master-page
    "header", // 98: style:header
    "display", // 99: style:display
    "footer", // 100: style:footer
    "header-left", // 101: style:header-left
    "footer-left", // 102: style:footer-left
    "", // 103
    "", // 104
    "", // 105
    "text-properties", // 106: style:text-properties
    "", // 107
    "font-style", // 108: fo:font-style
    "font-weight", // 109: fo:font-weight
    "", // 110
    "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", // 111: svg namespace
    "font-size", // 112: fo:font-size
    "", // 113
    "text-underline-style", // 114: style:text-underline-style
    "text-underline-type", // 115: style:text-underline-type
    "text-line-through-style", // 116: style:text-line-through-style
    "", // 117
    "tracked-changes", // 118: table:tracked-changes
    "", // 119
    "", // 120
    "", // 121
    "", // 122
    "", // 123
    "value-type", // 124: office:value-type, meta:value-type
    "", // 125
    "document-styles", // 126: office:document-styles
    "", // 127
    "styles", // 128: office:styles
    "", // 129
    "scale-to-X", // 130: style:scale-to-X
    "scale-to-Y", // 131: style:scale-to-Y
    "table-column", // 132: table:table-column (filter 42)
    "paragraph-properties", // 133: style:paragraph-properties
    "writing-mode", // 134: style:writing-mode
    "table-row-properties", // 135: style:table-row-properties
    "", // 136
    "visibility", // 137: table:visibility
    "p", // 138: text:p in a header or footer part (namespace 139)
    "urn:oasis:names:tc:opendocument:xmlns:text:1.0", // 139: text namespace (as read with 138 and 407)
    "", // 140
    "print", // 141: style:print
    "margin-top", // 142: fo:margin-top
    "margin-bottom", // 143: fo:margin-bottom
    "margin-right", // 144: fo:margin-right
    "margin-left", // 145: fo:margin-left
    "table-cell-properties", // 146: style:table-cell-properties
    "", // 147
    "", // 148
    "", // 149
    "", // 150
    "custom-shape", // 151: draw:custom-shape (filter 45)
    "covered-table-cell", // 152: table:covered-table-cell (filter 47)
    "break-before", // 153: fo:break-before
    "", // 154
    "apply-style-name", // 155: style:apply-style-name
    "", // 156
    "", // 157
    "", // 158
    "span", // 159: text:span
    "", // 160
    "", // 161
    "", // 162
    "", // 163
    "", // 164
    "", // 165
    "", // 166
    "", // 167
    "", // 168
    "", // 169
    "", // 170
    "", // 171
    "", // 172
    "end-x", // 173: table:end-x
    "end-y", // 174: table:end-y
    "", // 175
    "", // 176
    "width", // 177: svg:width
    "height", // 178: svg:height
    "image", // 179: draw:image
    "graphic-properties", // 180: style:graphic-properties
    "", // 181
    "x", // 182: svg:x
    "y", // 183: svg:y
    "", // 184
    "s", // 185: text:s
    "c", // 186: text:c
    "text-line-through-type", // 187: style:text-line-through-type
    "", // 188
    "", // 189
    "", // 190
    "", // 191
    "", // 192
    "", // 193
    "", // 194
    "", // 195
    "", // 196
    "", // 197
    "fill", // 198: draw:fill
    "fill-color", // 199: draw:fill-color
    "opacity", // 200: draw:opacity
    "", // 201
    "stroke-dash", // 202: draw:stroke-dash
    "stroke", // 203: draw:stroke
    "", // 204
    "", // 205
    "", // 206
    "", // 207
    "", // 208
    "", // 209
    "", // 210
    "", // 211
    "", // 212
    "", // 213
    "", // 214
    "", // 215
    "title", // 216: chart:title, dc:title
    "chart-properties", // 217: style:chart-properties
    "class", // 218: chart:class
    "plot-area", // 219: chart:plot-area
    "attached-axis", // 220: chart:attached-axis
    "dimension", // 221: chart:dimension
    "wall", // 222: chart:wall
    "label-cell-address", // 223: chart:label-cell-address
    "categories", // 224: chart:categories
    "domain", // 225: chart:domain
    "", // 226
    "", // 227
    "", // 228
    "data-point", // 229: chart:data-point
    "", // 230
    "", // 231
    "", // 232
    "", // 233
    "", // 234
    "", // 235
    "", // 236
    "", // 237
    "", // 238
    "", // 239
    "cell-range-address", // 240: table:cell-range-address
    "values-cell-range-address", // 241: chart:values-cell-range-address
    "", // 242
    "", // 243
    "", // 244
    "textual", // 245: number:textual
    "truncate-on-overflow", // 246: number:truncate-on-overflow
    "decimal-places", // 247: number:decimal-places
    "min-integer-digits", // 248: number:min-integer-digits
    "currency-symbol", // 249: number:currency-symbol
    "country", // 250: number:country
    "language", // 251: number:language, dc:language
    "number", // 252: number:number
    "", // 253
    "", // 254
    "", // 255
    "", // 256
    "", // 257
    "", // 258
    "display-factor", // 259: number:display-factor
    "", // 260
    "", // 261
    "", // 262
    "text", // 263: number:text
    "", // 264
    "", // 265
    "", // 266
    "background-color", // 267: fo:background-color
    "", // 268
    "parent-style-name", // 269: style:parent-style-name
    "", // 270
    "", // 271
    "", // 272
    "font-name", // 273: style:font-name
    "", // 274
    "", // 275
    "number-columns-spanned", // 276: table:number-columns-spanned
    "number-rows-spanned", // 277: table:number-rows-spanned
    "grand-total", // 278: table:grand-total
    "data-pilot-field", // 279: table:data-pilot-field
    "source-field-name", // 280: table:source-field-name
    "is-data-layout-field", // 281: table:is-data-layout-field
    "source-cell-range", // 282: table:source-cell-range
    "change-info", // 283: office:change-info
    "creator", // 284: dc:creator
    "http://purl.org/dc/elements/1.1/", // 285: dc namespace
    "date", // 286: dc:date
    "auto-reload", // 287: meta:auto-reload (internet property, reported by ReportAutoReload)
    "hyperlink-behaviour", // 288: meta:hyperlink-behaviour (internet property, reported by ReportHyperlinkBehaviour)
    "creation-date", // 289: meta:creation-date
    "initial-creator", // 290: meta:initial-creator
    "description", // 291: dc:description
    "identifier", // 292: dc:identifier
    "print-date", // 293: meta:print-date
    "editing-cycles", // 294: meta:editing-cycles
    "subject", // 295: dc:subject
    "keyword", // 296: meta:keyword
    "", // 297
    "", // 298
    "", // 299
    "", // 300
    "", // 301
    "", // 302
    "", // 303
    "", // 304
    "", // 305
    "", // 306
    "", // 307
    "", // 308
    "", // 309
    "", // 310
    "", // 311
    "", // 312
    "", // 313
    "", // 314
    "", // 315
    "", // 316
    "", // 317
    "", // 318
    "", // 319
    "", // 320
    "type", // 321: table:type
    "", // 322
    "", // 323
    "", // 324
    "", // 325
    "data-label-number", // 326: chart:data-label-number
    "data-label-text", // 327: chart:data-label-text
    "data-label-symbol", // 328: chart:data-label-symbol
    "label-position", // 329: chart:label-position
    "", // 330
    "", // 331
    "", // 332
    "", // 333
    "", // 334
    "", // 335
    "", // 336
    "", // 337
    "", // 338
    "", // 339
    "", // 340
    "", // 341
    "", // 342
    "grid", // 343: chart:grid
    "", // 344
    "", // 345
    "", // 346
    "", // 347
    "", // 348
    "", // 349
    "", // 350
    "", // 351
    "", // 352
    "", // 353
    "text-underline-width", // 354: style:text-underline-width
    "", // 355
    "", // 356
    "", // 357
    "", // 358
    "clip", // 359: fo:clip
    "angle", // 360: draw:angle
    "", // 361
    "", // 362
    "header-style", // 363: style:header-style
    "header-footer-properties", // 364: style:header-footer-properties
    "page-width", // 365: fo:page-width
    "page-height", // 366: fo:page-height
    "scale-to", // 367: style:scale-to
    "first-page-number", // 368: style:first-page-number
    "print-page-order", // 369: style:print-page-order
    "print-orientation", // 370: style:print-orientation
    "config-item-map-named", // 371: config:config-item-map-named
    "position", // 372: table:position
    "", // 373
    "", // 374
    "", // 375
    "", // 376
    "", // 377
    "", // 378
    "", // 379
    "", // 380
    "", // 381
    "", // 382
    "", // 383
    "notify-on-update-of-ranges", // 384: draw:notify-on-update-of-ranges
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
    "deletion", // 396: table:deletion
    "movement", // 397: table:movement
    "insertion", // 398: table:insertion
    "", // 399
    "", // 400
    "", // 401
    "", // 402
    "", // 403
    "", // 404
    "", // 405
    "", // 406
    "p", // 407: text:p as a child of a cell style (namespace 139)
    "", // 408
    "", // 409
    "", // 410
    "", // 411
    "", // 412
    "", // 413
    "", // 414
    "", // 415
    "", // 416
    "", // 417
    "", // 418
    "", // 419
    "", // 420
    "", // 421
    "", // 422
    "", // 423
    "", // 424
    "", // 425
    "", // 426
    "", // 427
    "", // 428
    "", // 429
    "", // 430
    "", // 431
    "", // 432
    "", // 433
    "", // 434
    "", // 435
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
    "value", // 500: office:value
    "date-value", // 501: office:date-value
    "time-value", // 502: office:time-value
    "boolean-value", // 503: office:boolean-value
    "", // 504
    "", // 505
    "row-height", // 506: style:row-height
    "year", // 507: number:year
    "month", // 508: number:month
    "day-of-week", // 509: number:day-of-week
    "day", // 510: number:day
    "hours", // 511: number:hours
    "minutes", // 512: number:minutes
    "seconds", // 513: number:seconds
    "am-pm", // 514: number:am-pm
    "text", // 515: number:text
    "", // 516
    "", // 517
    "", // 518
    "", // 519
    "table-row-group", // 520: table:table-row-group
    "table-header-rows", // 521: table:table-header-rows
    "table-rows", // 522: table:table-rows
    "", // 523
    "database-ranges", // 524: table:database-ranges
    "database-range", // 525: table:database-range
    "sort-by", // 526: table:sort-by
    "order", // 527: table:order
    "display-filter-buttons", // 528: table:display-filter-buttons
    "font-weight", // 529: fo:font-weight
    "", // 530
    "font-style", // 531: fo:font-style
    "font-size", // 532: fo:font-size
    "color", // 533: fo:color
    "font-name", // 534: style:font-name
    "text-underline-style", // 535: style:text-underline-style
    "text-line-through-style", // 536: style:text-line-through-style
    "table-source", // 537: table:table-source
    "dde-source", // 538: office:dde-source
    "border", // 539: fo:border
    "border-left", // 540: fo:border-left
    "border-right", // 541: fo:border-right
    "border-top", // 542: fo:border-top
    "border-bottom", // 543: fo:border-bottom
    "region-left", // 544: style:region-left
    "region-center", // 545: style:region-center
    "region-right", // 546: style:region-right
    "page-number", // 547: text:page-number
    "page-count", // 548: text:page-count
    "sheet-name", // 549: text:sheet-name
    "date", // 550: text:date
    "time", // 551: text:time
    "file-name", // 552: text:file-name
    "title", // 553: text:title
    "", // 554
    "", // 555
    "page-layout-properties", // 556: style:page-layout-properties
    "print", // 557: style:print
    "table-centering", // 558: style:table-centering
    "s", // 559: text:s
    "tab", // 560: text:tab
    "default-style", // 561: style:default-style
    "master-page-name", // 562: style:master-page-name
    "page-layout-name", // 563: style:page-layout-name
    "", // 564
    "table-column-properties", // 565: style:table-column-properties
    "column-width", // 566: style:column-width
    "default-cell-style-name", // 567: table:default-cell-style-name
    "", // 568
    "", // 569
    "stroke-dash", // 570: draw:stroke-dash
    "", // 571
    "dots1-length", // 572: draw:dots1-length
    "dots2", // 573: draw:dots2
    "", // 574
    "end-cell-address", // 575: table:end-cell-address
    "content-validations", // 576: table:content-validations
    "content-validation", // 577: table:content-validation
    "allow-empty-cell", // 578: table:allow-empty-cell
    "help-message", // 579: table:help-message
    "error-message", // 580: table:error-message
    "title", // 581: table:title
    "display", // 582: table:display
    "message-type", // 583: table:message-type
    "cx", // 584: draw:cx
    "cy", // 585: draw:cy
    "formula", // 586: table:formula
    "", // 587
    "", // 588
    "", // 589
    "", // 590
    "", // 591
    "", // 592
    "", // 593
    "", // 594
    "", // 595
    "", // 596
    "", // 597
    "", // 598
    "", // 599
    "grouping", // 600: number:grouping
    "min-integer-digits", // 601: number:min-integer-digits
    "scientific-number", // 602: number:scientific-number
    "min-exponent-digits", // 603: number:min-exponent-digits
    "fraction", // 604: number:fraction
    "min-numerator-digits", // 605: number:min-numerator-digits
    "min-denominator-digits", // 606: number:min-denominator-digits
    "denominator-value", // 607: number:denominator-value
    "text", // 608: number:text
    "text-content", // 609: number:text-content
    "covered-table-cell", // 610: table:covered-table-cell
    "color", // 611: fo:color
    "", // 612
    "text-line-through-style", // 613: style:text-line-through-style
    "default-style", // 614: style:default-style
    "table-cell-properties", // 615: style:table-cell-properties
    "paragraph-properties", // 616: style:paragraph-properties
    "wrap-option", // 617: fo:wrap-option
    "direction", // 618: style:direction
    "rotation-angle", // 619: style:rotation-angle
    "repeat-content", // 620: style:repeat-content
    "vertical-align", // 621: style:vertical-align
    "text-align", // 622: fo:text-align
    "display-name", // 623: style:display-name
    "value", // 624: office:value
    "graphic-properties", // 625: style:graphic-properties
    "fill-color", // 626: draw:fill-color
    "stroke-color", // 627: svg:stroke-color
    "stroke-width", // 628: svg:stroke-width
    "legend", // 629: chart:legend
    "legend-position", // 630: chart:legend-position
    "chart-properties", // 631: style:chart-properties
    "three-dimensional", // 632: chart:three-dimensional
    "vertical", // 633: chart:vertical
    "repeated", // 634: chart:repeated
    "fill", // 635: draw:fill
    "stroke", // 636: draw:stroke
    "stacked", // 637: chart:stacked
    "percentage", // 638: chart:percentage
    "", // 639
    "", // 640
    "", // 641
    "", // 642
    "", // 643
    "", // 644
    "", // 645
    "", // 646
    "", // 647
    "", // 648
    "", // 649
    "", // 650
    "", // 651
    "", // 652
    "", // 653
    "", // 654
    "", // 655
    "", // 656
    "", // 657
    "", // 658
    "", // 659
    "", // 660
    "", // 661
    "", // 662
    "", // 663
    "", // 664
    "", // 665
    "", // 666
    "", // 667
    "", // 668
    "", // 669
    "", // 670
    "", // 671
    "", // 672
    "", // 673
    "", // 674
    "", // 675
    "", // 676
    "", // 677
    "", // 678
    "", // 679
    "", // 680
    "", // 681
    "", // 682
    "", // 683
    "", // 684
    "", // 685
    "", // 686
    "", // 687
    "", // 688
    "", // 689
    "", // 690
    "", // 691
    "", // 692
    "", // 693
    "", // 694
    "", // 695
    "", // 696
    "", // 697
    "", // 698
    "", // 699
    "editing-duration", // 700: meta:editing-duration
    "document-statistic", // 701: meta:document-statistic
    "page-count", // 702: meta:page-count
    "word-count", // 703: meta:word-count
    "paragraph-count", // 704: meta:paragraph-count
    "character-count", // 705: meta:character-count
    "non-whitespace-character-count", // 706: meta:non-whitespace-character-count
    "", // 707
    "", // 708
    "", // 709
    "", // 710
    "", // 711
    "", // 712
    "", // 713
    "", // 714
    "", // 715
    "", // 716
    "", // 717
    "", // 718
    "", // 719
    "", // 720
    "", // 721
    "data-pilot-field", // 722: table:data-pilot-field
    "source-field-name", // 723: table:source-field-name
    "annotation", // 724: office:annotation
    "frame", // 725: draw:frame
    "", // 726
    "", // 727
    "", // 728
    "", // 729
    "", // 730
    "orientation", // 731: table:orientation
    "function", // 732: table:function
    "target-range-address", // 733: table:target-range-address
    "cell-protect", // 734: style:cell-protect
    "text-line-through-style", // 735: style:text-line-through-style
    "text-line-through-type", // 736: style:text-line-through-type
    "table-column-properties", // 737: style:table-column-properties
    "break-before", // 738: fo:break-before
    "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", // 739: fo namespace
    "", // 740
    "value", // 741: office:value
    "", // 742
    "", // 743
    "table-cell-properties", // 744: style:table-cell-properties
  };

  private static readonly int[,] filters = {
    { 5, 6 }, // 0: chart:chart (key chart, 1st definition)
    { 5, 1 }, // 1: office:chart (key chart, 2nd and 3rd definitions)
    { 7, 8 }, // 2: table:data-pilot-table (key pivot)
    { 9, 8 }, // 3: table:table (key table)
    { 11, 8 }, // 4: table:cell-content-change (key OldValue)
    { 13, 8 }, // 5: table:table-row (key table-row)
    { 14, 15 }, // 6: style:style (keys StyleFamily, tableMasterPage, style, numtextStyle)
    { 17, 18 }, // 7: config:config-item (key ConfigItem)
    { 73, 73 }, // 8: not read
    { 73, 73 }, // 9: not read
    { 73, 73 }, // 10: not read
    { 73, 73 }, // 11: not read
    { 73, 73 }, // 12: not read
    { 73, 73 }, // 13: not read
    { 26, 27 }, // 14: number:number-style (key number)
    { 28, 8 }, // 15: table:table-rows (key rows)
    { 29, 8 }, // 16: table:table-header-rows (key header)
    { 30, 6 }, // 17: chart:series (key series)
    { 31, 6 }, // 18: chart:axis (key SP2axis)
    { 32, 8 }, // 19: table:table-cell (key table-cell)
    { 34, 27 }, // 20: number:text-style (key text)
    { 35, 27 }, // 21: number:percentage-style (key percentage)
    { 36, 27 }, // 22: number:currency-style (key currency)
    { 37, 27 }, // 23: number:date-style (key date)
    { 38, 27 }, // 24: number:time-style (key time)
    { 39, 15 }, // 25: style:font-face (key font)
    { 40, 41 }, // 26: text:a (key hyperlink)
    { 44, 15 }, // 27: style:page-layout (key pageStyle)
    { 45, 15 }, // 28: style:map (key styleMap)
    { 73, 73 }, // 29: not read
    { 53, 52 }, // 30: draw:frame
    { 54, 1 }, // 31: office:annotation
    { 73, 73 }, // 32: not read
    { 73, 73 }, // 33: not read
    { 73, 73 }, // 34: not read
    { 73, 73 }, // 35: not read
    { 80, 8 }, // 36: table:filter-condition
    { 73, 73 }, // 37: not read
    { 63, 41 }, // 38: text:p
    { 73, 73 }, // 39: not read
    { 73, 73 }, // 40: not read
    { 73, 73 }, // 41: not read
    { 132, 8 }, // 42: table:table-column
    { 73, 73 }, // 43: not read
    { 73, 73 }, // 44: not read
    { 151, 52 }, // 45: draw:custom-shape
    { 70, 52 }, // 46: draw:text-box
    { 152, 8 }, // 47: table:covered-table-cell
    { 73, 73 }, // 48: not read
    { 73, 73 }, // 49: not read
    { 69, 8 }, // 50: table:table-row-group
    { 73, 73 }, // 51: not read
    { 72, 8 }, // 52: table:shapes
    { 73, 73 }, // 53: not read
    { 73, 73 }, // 54: not read
    { 73, 73 }, // 55: not read
    { 73, 73 }, // 56: not read
    { 73, 73 }, // 57: not read
    { 73, 73 }, // 58: not read
    { 73, 73 }, // 59: not read
    { 73, 73 }, // 60: not read
    { 73, 73 }, // 61: not read
    { 73, 73 }, // 62: not read
    { 73, 73 }, // 63: not read
    { 73, 73 }, // 64: not read
    { 73, 73 }, // 65: not read
    { 73, 73 }, // 66: not read
    { 73, 73 }, // 67: not read
    { 73, 73 }, // 68: not read
    { 73, 73 }, // 69: not read
    { 73, 73 }, // 70: not read
    { 73, 73 }, // 71: not read
    { 73, 73 }, // 72: not read
    { 73, 73 }, // 73: not read
    { 73, 73 }, // 74: not read
    { 73, 73 }, // 75: not read
    { 73, 73 }, // 76: not read
    { 73, 73 }, // 77: not read
    { 73, 73 }, // 78: not read
    { 73, 73 }, // 79: not read
    { 73, 73 }, // 80: not read
    { 73, 73 }, // 81: not read
    { 73, 73 }, // 82: not read
    { 73, 73 }, // 83: not read
    { 73, 73 }, // 84: not read
    { 73, 73 }, // 85: not read
    { 73, 73 }, // 86: not read
    { 73, 73 }, // 87: not read
    { 73, 73 }, // 88: not read
    { 73, 73 }, // 89: not read
    { 73, 73 }, // 90: not read
    { 73, 73 }, // 91: not read
    { 73, 73 }, // 92: not read
    { 73, 73 }, // 93: not read
    { 73, 73 }, // 94: not read
    { 73, 73 }, // 95: not read
    { 73, 73 }, // 96: not read
    { 73, 73 }, // 97: not read
    { 73, 73 }, // 98: not read
    { 73, 73 }, // 99: not read
    { 73, 73 }, // 100: not read
    { 73, 73 }, // 101: not read
    { 73, 73 }, // 102: not read
    { 73, 73 }, // 103: not read
    { 73, 73 }, // 104: not read
    { 73, 73 }, // 105: not read
    { 73, 73 }, // 106: not read
    { 73, 73 }, // 107: not read
    { 73, 73 }, // 108: not read
    { 73, 73 }, // 109: not read
    { 73, 73 }, // 110: not read
    { 73, 73 }, // 111: not read
    { 73, 73 }, // 112: not read
    { 73, 73 }, // 113: not read
    { 73, 73 }, // 114: not read
    { 73, 73 }, // 115: not read
    { 73, 73 }, // 116: not read
    { 73, 73 }, // 117: not read
    { 73, 73 }, // 118: not read
    { 73, 73 }, // 119: not read
    { 54, 1 }, // 120: office:annotation
    { 73, 73 }, // 121: not read
    { 73, 73 }, // 122: not read
    { 73, 73 }, // 123: not read
    { 73, 73 }, // 124: not read
    { 73, 73 }, // 125: not read
    { 73, 73 }, // 126: not read
    { 73, 73 }, // 127: not read
    { 73, 73 }, // 128: not read
    { 73, 73 }, // 129: not read
    { 73, 73 }, // 130: not read
    { 73, 73 }, // 131: not read
    { 73, 73 }, // 132: not read
    { 73, 73 }, // 133: not read
    { 73, 73 }, // 134: not read
    { 73, 73 }, // 135: not read
    { 73, 73 }, // 136: not read
    { 73, 73 }, // 137: not read
    { 73, 73 }, // 138: not read
    { 73, 73 }, // 139: not read
    { 724, 1 }, // 140: office:annotation
    { 725, 52 }, // 141: draw:frame
    { 722, 8 }, // 142: table:data-pilot-field
  };

  private static readonly string[] types = {
    QueryStaticData.ItemStar, // 0: item*, the type of the outputFile and generator parameters (ChangeTypeXsltResult)
    QueryStaticData.String, // 1: xs:string, XmlILStorageConverter.StringToAtomicValue(value, 1, runtime)
    QueryStaticData.Double, // 2: xs:double, XmlILStorageConverter.DoubleToAtomicValue(value, 2, runtime)
    "002C01", // 3: xs:int, XmlILStorageConverter.Int32ToAtomicValue(value, 3, runtime)
  };

  private static readonly string[] globals = {
    "outputFile", // 0: parameter outputFile
    "generator", // 1: parameter generator
    "UserDefinedPropertiesFlag", // 2: "1" when meta.xml has a non-empty meta:user-defined
    "dot", // 3: dot length 0.07
    "dash", // 4: dash length 0.282
    "longDash", // 5: long dash length 0.564
    "adh", // 6: decimal format "#"
    "adi", // 7: decimal format "#.##"
    "adj", // 8: decimal format "#"
    "PageWidthInchesFormat", // 9: decimal format "#.##"
    "PageWidthCmFormat", // 10: decimal format "#.##"
    "PageHeightInchesFormat", // 11: decimal format "#.##"
    "PageHeightCmFormat", // 12: decimal format "#.##"
  };

  private static readonly string[] earlyBound = { };

  private static byte[] staticData = QueryStaticData.Encode(names, filters, types, globals, earlyBound);
}
