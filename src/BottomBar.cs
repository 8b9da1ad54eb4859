using UnityEngine;
using DataTable;

internal delegate void BuffFlashFunc();
