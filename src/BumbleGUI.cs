/// <summary>
/// Declares six enums of named options (message receivers, window scape, border setting, text
/// alignment, text effect, gauge alignment); only AutoSetBorders gives explicit values, 0 to 3.
/// </summary>
public enum MessageRecievers
{
	none,
	current,
	upwards,
	broadcast,
	gameObject,
	all
};

public enum InstantGuiWindowScape
{
	off,
	screen,
	parent
}

public enum AutoSetBorders
{
	off =0,
	zero=1,
	half=2,
	quater=3
}

public enum InstantGuiTextAligment
{
	center,
	text,
	heading,
	above,
	label,
	rightLabel
}

public enum InstantGuiTextEffect
{
	simple,
	shadow,
	stroke
}

public enum InstantGuiGaugeAlign
{
	left,
	right,
	top,
	bottom
}
