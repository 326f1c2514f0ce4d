using System;

// The static data of the compiled query (see build/QueryStaticData.cs): the names table behind
// GetAtomizedName(i) (and IsQNameEqual(node, local, namespace)), the name filters behind
// GetNameFilter(i), the query types, the global slots and the early-bound objects. Each entry's
// index is in its comment; namespace URIs are names too, and an index that nothing reads holds "".
public static partial class WordprocessingConverter2Oox {

    private static readonly string[] names = {
        "document-meta", // 0: office:document-meta (meta.xml root)
        "urn:oasis:names:tc:opendocument:xmlns:office:1.0", // 1: office namespace
        "meta", // 2: office:meta
        "user-defined", // 3: meta:user-defined
        "urn:oasis:names:tc:opendocument:xmlns:meta:1.0", // 4: meta namespace
        "document-styles", // 5: office:document-styles (styles.xml root)
        "master-styles", // 6: office:master-styles
        "master-page", // 7: style:master-page
        "urn:oasis:names:tc:opendocument:xmlns:style:1.0", // 8: style namespace
        "document-settings", // 9: office:document-settings (settings.xml root)
        "settings", // 10: office:settings
        "config-item-set", // 11: config:config-item-set
        "urn:oasis:names:tc:opendocument:xmlns:config:1.0", // 12: config namespace
        "name", // 13: style:name, text:name, meta:name, config:name, draw:name
        "config-item", // 14: config:config-item
        "type", // 15: style:type (tab stop), config:type
        "language", // 16: fo:language, dc:language
        "http://purl.org/dc/elements/1.1/", // 17: dc namespace (dc:language under office:meta)
        "document-content", // 18: office:document-content (content.xml root)
        "automatic-styles", // 19: office:automatic-styles
        "list-style", // 20: text:list-style
        "urn:oasis:names:tc:opendocument:xmlns:text:1.0", // 21: text namespace
        "styles", // 22: office:styles
        "body", // 23: office:body
        "section", // 24: text:section
        "protected", // 25: text:protected (section)
        "text", // 26: office:text, form:text
        "p", // 27: text:p
        "h", // 28: text:h
        "", // 29
        "tracked-changes", // 30: text:tracked-changes (skipped in the body)
        "id", // 31: text:id (changed-region, index mark start/end)
        "", // 32
        "style", // 33: style:style
        "master-page-name", // 34: style:master-page-name
        "family", // 35: style:family
        "image", // 36: draw:image
        "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", // 37: draw namespace
        "frame", // 38: draw:frame
        "", // 39
        "", // 40
        "href", // 41: xlink:href
        "http://www.w3.org/1999/xlink", // 42: xlink namespace
        "", // 43
        "urn:oasis:names:tc:opendocument:xmlns:form:1.0", // 44: form namespace
        "font-face", // 45: style:font-face
        "font-face-decls", // 46: office:font-face-decls
        "note", // 47: text:note
        "note-class", // 48: text:note-class
        "list", // 49: text:list
        "style-name", // 50: text:style-name, draw:style-name
        "list-level-style-image", // 51: text:list-level-style-image
        "default-outline-level", // 52: style:default-outline-level
        "", // 53
        "annotation", // 54: office:annotation
        "a", // 55: text:a
        "list-item", // 56: text:list-item
        "start-value", // 57: text:start-value
        "span", // 58: text:span
        "", // 59
        "bookmark-start", // 60: text:bookmark-start
        "bookmark", // 61: text:bookmark
        "", // 62
        "ref-name", // 63: text:ref-name
        "object-index", // 64: text:object-index
        "user-index", // 65: text:user-index
        "bibliography", // 66: text:bibliography
        "table-of-content", // 67: text:table-of-content
        "user-index-source", // 68: text:user-index-source (the child that gives WriteTcFieldRun its key)
        "index-name", // 69: text:index-name
        "alphabetical-index", // 70: text:alphabetical-index
        "", // 71
        "identifier", // 72: text:identifier
        "", // 73
        "", // 74
        "", // 75
        "", // 76
        "", // 77
        "", // 78
        "forms", // 79: office:forms (skipped in the body)
        "", // 80
        "header", // 81: style:header
        "header-left", // 82: style:header-left
        "footer", // 83: style:footer
        "footer-left", // 84: style:footer-left
        "custom-shape", // 85: draw:custom-shape
        "rect", // 86: draw:rect
        "ellipse", // 87: draw:ellipse
        "line", // 88: draw:line
        "connector", // 89: draw:connector
        "parent-style-name", // 90: style:parent-style-name
        "", // 91
        "", // 92
        "", // 93
        "", // 94
        "", // 95
        "", // 96
        "", // 97
        "", // 98
        "", // 99
        "", // 100
        "title", // 101: dc:title
        "http://purl.org/dc/elements/1.1/", // 102: dc namespace (title, subject, date, creator in the default mode)
        "list-header", // 103: text:list-header
        "paragraph-properties", // 104: style:paragraph-properties
        "", // 105
        "note-body", // 106: text:note-body
        "section-properties", // 107: style:section-properties
        "notes-configuration", // 108: text:notes-configuration
        "", // 109
        "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", // 110: fo namespace
        "", // 111
        "next-style-name", // 112: style:next-style-name
        "page-layout-name", // 113: style:page-layout-name
        "page-layout-properties", // 114: style:page-layout-properties
        "", // 115
        "", // 116
        "", // 117
        "", // 118
        "urn:oasis:names:tc:opendocument:xmlns:text:1.0", // 119: namespace of the 'wide' flag children of text:notes-configuration (see 466)
        "background-color", // 120: fo:background-color
        "", // 121
        "default-style", // 122: style:default-style
        "", // 123
        "", // 124
        "", // 125
        "", // 126
        "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", // 127: svg namespace
        "", // 128
        "", // 129
        "", // 130
        "", // 131
        "title", // 132: svg:title
        "width", // 133: fo:width (list-level-properties)
        "", // 134
        "", // 135
        "", // 136
        "", // 137
        "", // 138
        "z-index", // 139: draw:z-index
        "", // 140
        "", // 141
        "", // 142
        "", // 143
        "", // 144
        "", // 145
        "", // 146
        "", // 147
        "anchor-type", // 148: text:anchor-type
        "", // 149
        "", // 150
        "border", // 151: fo:border
        "", // 152
        "", // 153
        "", // 154
        "", // 155
        "", // 156
        "chain-next-name", // 157: draw:chain-next-name
        "vertical-rel", // 158: style:vertical-rel (list-level-properties)
        "", // 159
        "", // 160
        "keep-with-next", // 161: fo:keep-with-next
        "keep-together", // 162: fo:keep-together
        "", // 163
        "", // 164
        "", // 165
        "", // 166
        "vertical-pos", // 167: style:vertical-pos (list-level-properties)
        "", // 168
        "", // 169
        "text-indent", // 170: fo:text-indent
        "margin-right", // 171: fo:margin-right
        "", // 172
        "orphans", // 173: fo:orphans
        "", // 174
        "num-format", // 175: style:num-format
        "", // 176
        "page-count", // 177: meta:page-count
        "word-count", // 178: meta:word-count
        "character-count", // 179: meta:character-count
        "", // 180
        "", // 181
        "", // 182
        "", // 183
        "", // 184
        "", // 185
        "", // 186
        "", // 187
        "document-statistic", // 188: meta:document-statistic
        "", // 189
        "", // 190
        "button", // 191: form:button (no legacy form field)
        "outline-level", // 192: text:outline-level
        "display-name", // 193: style:display-name
        "outline-style", // 194: text:outline-style
        "outline-level-style", // 195: text:outline-level-style
        "level", // 196: text:level
        "display", // 197: text:display
        "user-field-decls", // 198: text:user-field-decls
        "user-field-decl", // 199: text:user-field-decl
        "", // 200
        "", // 201
        "", // 202
        "", // 203
        "", // 204
        "", // 205
        "", // 206
        "string-value", // 207: text:string-value
        "text-properties", // 208: style:text-properties
        "", // 209
        "", // 210
        "", // 211
        "", // 212
        "", // 213
        "", // 214
        "", // 215
        "hyphenate", // 216: fo:hyphenate
        "text-align-last", // 217: fo:text-align-last
        "writing-mode", // 218: style:writing-mode
        "tab-stops", // 219: style:tab-stops
        "tab-stop", // 220: style:tab-stop
        "", // 221
        "auto-text-indent", // 222: style:auto-text-indent
        "snap-to-layout-grid", // 223: style:snap-to-layout-grid
        "margin-left", // 224: fo:margin-left
        "", // 225
        "", // 226
        "", // 227
        "", // 228
        "", // 229
        "text-position", // 230: style:text-position
        "font-size", // 231: fo:font-size
        "index-entry-tab-stop", // 232: text:index-entry-tab-stop
        "", // 233
        "", // 234
        "", // 235
        "", // 236
        "", // 237
        "border-top", // 238: fo:border-top
        "border-left", // 239: fo:border-left
        "border-bottom", // 240: fo:border-bottom
        "border-right", // 241: fo:border-right
        "shadow", // 242: style:shadow
        "", // 243
        "", // 244
        "", // 245
        "margin-bottom", // 246: fo:margin-bottom (page layout, footer distance)
        "", // 247
        "", // 248
        "", // 249
        "", // 250
        "", // 251
        "", // 252
        "padding-bottom", // 253: fo:padding-bottom (page layout, footer distance)
        "border-line-width", // 254: style:border-line-width
        "border-line-width-top", // 255: style:border-line-width-top
        "border-line-width-bottom", // 256: style:border-line-width-bottom
        "widows", // 257: fo:widows
        "", // 258
        "font-family", // 259: svg:font-family
        "font-charset", // 260: style:font-charset
        "font-family-generic", // 261: style:font-family-generic
        "font-pitch", // 262: style:font-pitch
        "start-numbering-at", // 263: text:start-numbering-at
        "note-citation", // 264: text:note-citation
        "label", // 265: text:label
        "note-continuation-notice-forward", // 266: text:note-continuation-notice-forward
        "note-continuation-notice-backward", // 267: text:note-continuation-notice-backward
        "", // 268
        "", // 269
        "", // 270
        "", // 271
        "", // 272
        "", // 273
        "", // 274
        "footnotes-position", // 275: text:footnotes-position
        "list-level-style-number", // 276: text:list-level-style-number
        "list-level-style-bullet", // 277: text:list-level-style-bullet
        "list-level-properties", // 278: style:list-level-properties
        "bullet-char", // 279: text:bullet-char
        "min-label-width", // 280: text:min-label-width
        "number-lines", // 281: text:number-lines
        "", // 282
        "display-levels", // 283: text:display-levels
        "", // 284
        "", // 285
        "", // 286
        "", // 287
        "", // 288
        "", // 289
        "", // 290
        "", // 291
        "", // 292
        "date", // 293: dc:date
        "", // 294
        "", // 295
        "", // 296
        "", // 297
        "", // 298
        "", // 299
        "", // 300
        "s", // 301: text:s (ApplyDrawingShapeTemplates skips it, ApplyNoteReferenceTemplates hands it to WriteSpacesAsText)
        "", // 302
        "", // 303
        "", // 304
        "", // 305
        "", // 306
        "drop-cap", // 307: style:drop-cap (FindDropCapInStyleChain hands them to ReportDropCaps, which reports their loss)
        "", // 308
        "", // 309
        "", // 310
        "", // 311
        "", // 312
        "", // 313
        "caption-sequence-name", // 314: text:caption-sequence-name
        "use-outline-level", // 315: text:use-outline-level
        "", // 316
        "", // 317
        "use-index-marks", // 318: text:use-index-marks
        "illustration-index", // 319: text:illustration-index
        "", // 320
        "", // 321
        "", // 322
        "", // 323
        "", // 324
        "", // 325
        "", // 326
        "", // 327
        "", // 328
        "", // 329
        "", // 330
        "", // 331
        "font-style", // 332: fo:font-style
        "font-style-complex", // 333: style:font-style-complex
        "", // 334
        "", // 335
        "", // 336
        "", // 337
        "", // 338
        "", // 339
        "", // 340
        "", // 341
        "", // 342
        "index-entry-bibliography", // 343: text:index-entry-bibliography
        "bibliography-data-field", // 344: text:bibliography-data-field
        "index-entry-span", // 345: text:index-entry-span
        "numbered-entries", // 346: text:numbered-entries
        "prefix", // 347: text:prefix
        "suffix", // 348: text:suffix
        "", // 349
        "", // 350
        "", // 351
        "", // 352
        "", // 353
        "", // 354
        "", // 355
        "", // 356
        "subject", // 357: dc:subject
        "", // 358
        "", // 359
        "", // 360
        "", // 361
        "", // 362
        "", // 363
        "", // 364
        "", // 365
        "", // 366
        "break-before", // 367: fo:break-before
        "", // 368
        "", // 369
        "", // 370
        "", // 371
        "", // 372
        "", // 373
        "", // 374
        "", // 375
        "", // 376
        "creator", // 377: dc:creator
        "", // 378
        "border-line-width-left", // 379: style:border-line-width-left
        "border-line-width-right", // 380: style:border-line-width-right
        "break-after", // 381: fo:break-after
        "direction", // 382: style:direction
        "vertical-align", // 383: style:vertical-align
        "", // 384
        "paragraph-count", // 385: meta:paragraph-count
        "non-whitespace-character-count", // 386: meta:non-whitespace-character-count
        "", // 387
        "", // 388
        "", // 389
        "", // 390
        "", // 391
        "", // 392
        "", // 393
        "join-border", // 394: style:join-border
        "", // 395
        "", // 396
        "", // 397
        "", // 398
        "", // 399
        "", // 400
        "", // 401
        "", // 402
        "", // 403
        "", // 404
        "", // 405
        "", // 406
        "", // 407
        "text-line-through-style", // 408: style:text-line-through-style
        "text-line-through-type", // 409: style:text-line-through-type
        "text-line-through-width", // 410: style:text-line-through-width
        "text-line-through-color", // 411: style:text-line-through-color
        "text-outline", // 412: style:text-outline
        "", // 413
        "", // 414
        "", // 415
        "", // 416
        "", // 417
        "", // 418
        "", // 419
        "", // 420
        "", // 421
        "script-type", // 422: style:script-type
        "text-emphasize", // 423: style:text-emphasize
        "country", // 424: fo:country
        "language-asian", // 425: style:language-asian
        "country-asian", // 426: style:country-asian
        "language-complex", // 427: style:language-complex
        "country-complex", // 428: style:country-complex
        "", // 429
        "", // 430
        "", // 431
        "", // 432
        "text-autospace", // 433: style:text-autospace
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
        "manifest", // 455: manifest:manifest: the document element of the transform's input (the archive rule WritePackageArchive)
        "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0", // 456: manifest namespace
        "change", // 457: text:change
        "change-end", // 458: text:change-end
        "change-start", // 459: text:change-start
        "variable-decls", // 460: text:variable-decls
        "variable-decl", // 461: text:variable-decl
        "is-hidden", // 462: text:is-hidden (section)
        "editable", // 463: style:editable (section-properties)
        "soft-page-break", // 464: text:soft-page-break
        "table-index", // 465: text:table-index
        "wide", // 466: 'wide' flag children of text:notes-configuration (none in ODF)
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
        "tab", // 495: text:tab
        "", // 496
        "", // 497
        "", // 498
        "", // 499
        "changed-region", // 500: text:changed-region
        "", // 501
        "", // 502
        "", // 503
        "checkbox", // 504: form:checkbox
        "listbox", // 505: form:listbox
        "combobox", // 506: form:combobox
        "textarea", // 507: form:textarea
        "password", // 508: form:password
        "formatted-text", // 509: form:formatted-text
        "number", // 510: form:number
        "", // 511
        "user-index-source", // 512: text:user-index-source
        "", // 513
        "", // 514
        "", // 515
        "", // 516
        "user-index", // 517: text:user-index
        "alphabetical-index", // 518: text:alphabetical-index
        "", // 519
        "bibliography-mark", // 520: text:bibliography-mark
        "class", // 521: style:class
        "x", // 522: svg:x
        "y", // 523: svg:y
        "width", // 524: svg:width
        "height", // 525: svg:height
        "x1", // 526: svg:x1
        "y1", // 527: svg:y1
        "x2", // 528: svg:x2
        "y2", // 529: svg:y2
        "", // 530
        "", // 531
        "", // 532
        "", // 533
        "", // 534
        "", // 535
        "", // 536
        "", // 537
        "", // 538
        "", // 539
        "", // 540
        "tab-stops", // 541: style:tab-stops
        "tab-stop", // 542: style:tab-stop
        "string-value", // 543: office:string-value
        "value", // 544: office:value
        "", // 545
        "header-style", // 546: style:header-style
        "", // 547
        "", // 548
        "", // 549
        "", // 550
        "", // 551
        "", // 552
        "", // 553
        "", // 554
        "", // 555
        "", // 556
        "", // 557
        "", // 558
        "", // 559
        "", // 560
        "", // 561
        "", // 562
        "", // 563
        "", // 564
        "", // 565
        "", // 566
        "", // 567
        "", // 568
        "", // 569
        "", // 570
        "", // 571
        "", // 572
        "", // 573
        "", // 574
        "", // 575
        "", // 576
        "", // 577
        "", // 578
        "", // 579
        "", // 580
        "", // 581
        "", // 582
        "", // 583
        "", // 584
        "", // 585
        "", // 586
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
        "outline-style", // 600: text:outline-style
        "", // 601
        "", // 602
        "line-break", // 603: text:line-break
        "c", // 604: text:c
        "a", // 605: text:a
        "index-body", // 606: text:index-body
        "bookmark", // 607: text:bookmark
        "bookmark-start", // 608: text:bookmark-start
        "bookmark-end", // 609: text:bookmark-end
        "text-box", // 610: draw:text-box
        "value-type", // 611: meta:value-type
        "", // 612
        "", // 613
        "", // 614
        "", // 615
        "page-number", // 616: text:page-number
        "", // 617
        "", // 618
        "", // 619
        "", // 620
        "", // 621
        "", // 622
        "", // 623
        "", // 624
        "", // 625
        "", // 626
        "", // 627
        "", // 628
        "", // 629
        "", // 630
        "", // 631
        "", // 632
        "", // 633
        "", // 634
        "", // 635
        "", // 636
        "", // 637
        "", // 638
        "", // 639
        "", // 640
        "", // 641
        "", // 642
        "", // 643
        "", // 644
        "", // 645
        "table-of-content-source", // 646: text:table-of-content-source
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
        "time-style", // 660: number:time-style
        "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", // 661: namespace
        "bookmark-ref", // 662: text:bookmark-ref
        "reference-ref", // 663: text:reference-ref
        "user-index-mark", // 664: text:user-index-mark
        "user-index-mark-end", // 665: text:user-index-mark-end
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
        "page-layout", // 700: style:page-layout
        "date-style", // 701: number:date-style
        "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", // 702: number namespace
        "sequence", // 703: text:sequence
        "reference-mark-start", // 704: text:reference-mark-start
        "object", // 705: draw:object
        "object-ole", // 706: draw:object-ole
        "text-box", // 707: draw:text-box
        "index-body", // 708: text:index-body
        "user-index-mark-start", // 709: text:user-index-mark-start
        "change-id", // 710: text:change-id
        "insertion", // 711: text:insertion
        "deletion", // 712: text:deletion
        "change-info", // 713: office:change-info
        "font-weight", // 714: fo:font-weight
        "font-weight-complex", // 715: style:font-weight-complex
        "list-level-label-alignment", // 716: style:list-level-label-alignment
        "control", // 717: draw:control (element and attribute)
        "urn:oasis:names:tc:opendocument:xmlns:table:1.0", // 718: table namespace
        "table", // 719: table:table
        "table-column", // 720: table:table-column
        "table-row", // 721: table:table-row
        "table-header-rows", // 722: table:table-header-rows
        "table-cell", // 723: table:table-cell
        "covered-table-cell", // 724: table:covered-table-cell
        "number-columns-repeated", // 725: table:number-columns-repeated
        "number-columns-spanned", // 726: table:number-columns-spanned
        "number-rows-spanned", // 727: table:number-rows-spanned
        "table-properties", // 728: style:table-properties
        "table-row-properties", // 729: style:table-row-properties
        "table-cell-properties", // 730: style:table-cell-properties
        "continue-numbering", // 731: text:continue-numbering
        "continue-list", // 732: text:continue-list
    };

    // Per name filter: the index of its local name, then of its namespace URI, in names. A filter
    // that nothing reads matches nothing ({ 29, 29 }: the empty name).
    private static readonly int[,] filters = {
        { 24, 21 }, // 0: text:section
        { 29, 29 }, // 1
        { 29, 29 }, // 2
        { 7, 8 }, // 3: style:master-page
        { 700, 8 }, // 4: style:page-layout
        { 33, 8 }, // 5: style:style
        { 5, 1 }, // 6: office:document-styles
        { 29, 29 }, // 7
        { 38, 37 }, // 8: draw:frame
        { 701, 702 }, // 9: number:date-style
        { 29, 29 }, // 10
        { 29, 29 }, // 11
        { 47, 21 }, // 12: text:note
        { 20, 21 }, // 13: text:list-style
        { 49, 21 }, // 14: text:list
        { 51, 21 }, // 15: text:list-level-style-image
        { 22, 1 }, // 16: office:styles
        { 54, 1 }, // 17: office:annotation
        { 55, 21 }, // 18: text:a
        { 81, 8 }, // 19: style:header
        { 61, 21 }, // 20: text:bookmark
        { 60, 21 }, // 21: text:bookmark-start
        { 704, 21 }, // 22: text:reference-mark-start
        { 703, 21 }, // 23: text:sequence
        { 67, 21 }, // 24: text:table-of-content (WriteTableOfContentsInstruction, key toc)
        { 70, 21 }, // 25: text:alphabetical-index (WriteAlphabeticalIndexInstruction)
        { 29, 29 }, // 26
        { 319, 21 }, // 27: text:illustration-index (WriteIllustrationIndexInstruction)
        { 29, 29 }, // 28
        { 465, 21 }, // 29: text:table-index (WriteTableIndexInstruction)
        { 29, 29 }, // 30
        { 29, 29 }, // 31
        { 29, 29 }, // 32
        { 29, 29 }, // 33
        { 29, 29 }, // 34
        { 29, 29 }, // 35
        { 29, 29 }, // 36
        { 29, 29 }, // 37
        { 705, 37 }, // 38: draw:object
        { 706, 37 }, // 39: draw:object-ole
        { 29, 29 }, // 40
        { 29, 29 }, // 41
        { 29, 29 }, // 42
        { 29, 29 }, // 43
        { 29, 29 }, // 44
        { 29, 29 }, // 45
        { 29, 29 }, // 46
        { 29, 29 }, // 47
        { 29, 29 }, // 48
        { 29, 29 }, // 49
        { 106, 21 }, // 50: text:note-body
        { 29, 29 }, // 51
        { 29, 29 }, // 52
        { 29, 29 }, // 53
        { 707, 37 }, // 54: draw:text-box
        { 27, 21 }, // 55: text:p
        { 26, 1 }, // 56: office:text
        { 29, 29 }, // 57
        { 29, 29 }, // 58
        { 29, 29 }, // 59
        { 29, 29 }, // 60
        { 208, 8 }, // 61: style:text-properties
        { 29, 29 }, // 62
        { 29, 29 }, // 63
        { 29, 29 }, // 64
        { 29, 29 }, // 65
        { 29, 29 }, // 66
        { 29, 29 }, // 67
        { 29, 29 }, // 68
        { 29, 29 }, // 69
        { 29, 29 }, // 70
        { 103, 21 }, // 71: text:list-header
        { 106, 21 }, // 72: text:note-body
        { 708, 21 }, // 73: text:index-body
        { 29, 29 }, // 74
        { 29, 29 }, // 75
        { 29, 29 }, // 76
        { 29, 29 }, // 77
        { 29, 29 }, // 78
        { 29, 29 }, // 79
        { 29, 29 }, // 80
        { 29, 29 }, // 81
        { 29, 29 }, // 82
        { 29, 29 }, // 83
        { 66, 21 }, // 84: text:bibliography (WriteBibliographyTocInstruction)
        { 29, 29 }, // 85
        { 29, 29 }, // 86
        { 29, 29 }, // 87
        { 29, 29 }, // 88
        { 29, 29 }, // 89
        { 29, 29 }, // 90
        { 709, 21 }, // 91: text:user-index-mark-start
        { 66, 21 }, // 92: text:bibliography
        { 29, 29 }, // 93
        { 29, 29 }, // 94
        { 232, 21 }, // 95: text:index-entry-tab-stop
        { 29, 29 }, // 96
        { 29, 29 }, // 97
        { 29, 29 }, // 98
        { 29, 29 }, // 99
        { 500, 21 }, // 100: text:changed-region
        { 29, 29 }, // 101
        { 29, 29 }, // 102
        { 29, 29 }, // 103
        { 29, 29 }, // 104
        { 517, 21 }, // 105: text:user-index
        { 512, 21 }, // 106: text:user-index-source
        { 518, 21 }, // 107: text:alphabetical-index
        { 520, 21 }, // 108: text:bibliography-mark
        { 29, 29 }, // 109
        { 29, 29 }, // 110
        { 29, 29 }, // 111
        { 29, 29 }, // 112
        { 29, 29 }, // 113
        { 29, 29 }, // 114
        { 29, 29 }, // 115
        { 29, 29 }, // 116
        { 29, 29 }, // 117
        { 29, 29 }, // 118
        { 29, 29 }, // 119
        { 660, 661 }, // 120: number:time-style
        { 36, 37 }, // 121: draw:image
        { 45, 8 }, // 122: style:font-face
    };

    private static readonly string[] types = {
        QueryStaticData.ItemStar, // 0: item*, the type of the global parameters (ChangeTypeXsltResult(0, ...) in outputFile, generator, documentType)
        QueryStaticData.String, // 1: xs:string, of the strings made by StringToAtomicValue(..., 1, ...)
        QueryStaticData.String, // 2: xs:string, MatchesXmlType(context, 2) tells document()'s string argument from its nodes
        QueryStaticData.Double, // 3: xs:double, of DoubleToAtomicValue(..., 3, ...) and of PtFromMeasuredUnit's argument ChangeTypeXsltArgument(3, ...)
        "002C01", // 4: xs:int, of Int32ToAtomicValue(..., 4, ...) (the position that xsl:number counts)
    };

    // The global slots (the names are for debugging only): slot i is computed by the member named here.
    private static readonly string[] globals = {
        "outputFile", // 0: computed by outputFile
        "generator", // 1: computed by generator
        "documentType", // 2: computed by documentType
        "", // 3
        "", // 4
        "", // 5
        "", // 6
        "FirstMasterPages", // 7: computed by FirstMasterPages
        "OooConfigurationSettings", // 8: computed by OooConfigurationSettings
        "IsLoadReadonly", // 9: computed by IsLoadReadonly
        "MetaLanguages", // 10: computed by MetaLanguages
        "automaticListStylesCount", // 11: computed by automaticListStylesCount
        "stylesListStyleCount", // 12: computed by stylesListStyleCount
        "stylesListOfficeStyleCount", // 13: computed by stylesListOfficeStyleCount
        "body", // 14: computed by body
        "ProtectedSections", // 15: computed by ProtectedSections
        "tocCount", // 16: computed by tocCount
        "firstParaId", // 17: computed by firstParaId
        "spaces", // 18: computed by spaces
        "type", // 19: computed by type
        "vt", // 20: computed by vt
        "vu", // 21: computed by vu
        "vv", // 22: computed by vv
        "vw", // 23: computed by vw
        "vx", // 24: computed by vx
        "vy", // 25: computed by vy
        "vz", // 26: computed by vz
        "wa", // 27: computed by wa
        "", // 28
        "", // 29
        "", // 30
        "", // 31
        "", // 32
        "", // 33
        "", // 34
        "hiddenSectionMark", // 35: computed by UndisplayedSectionParagraph
        "hiddenTextMark", // 36: computed by HiddenSectionParagraph
        "softPageBreakMark", // 37: computed by SoftPageBreakParagraph
        "userFieldBookmarks", // 38: computed by UserFieldBookmarks
        "", // 39
    };

    // Early-bound object 0: the query's script class (System.Xml.Xsl.CompiledQuery.Script1).
    private static readonly string[] earlyBound = {
        "urn:script1", // 0
    };

    private static byte[] staticData = QueryStaticData.Encode(names, filters, types, globals, earlyBound);
    private static Type[] ebTypes = { typeof(System.Xml.Xsl.CompiledQuery.Script1) };
}
