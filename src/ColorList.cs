/*
 * Awake publishes this component as instance and builds list: 18 colours keyed 0 to 17, each an
 * ArrayList of three boxed ints for red, green and blue in 0..255. Cube starts at a random key
 * from 1 and steps through the keys in order, so the key order sets the sequence of cube colours.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ColorList : MonoBehaviour
{
	/// <summary>
	/// Set by every Awake, so with several components the last one to wake wins.
	/// </summary>
	public static ColorList instance;
	ArrayList color1;
	ArrayList color2;
	ArrayList color3;
	ArrayList color4;
	ArrayList color6;
	ArrayList color7;
	ArrayList color8;
	ArrayList color9;
	ArrayList color10;
	ArrayList color11;
	ArrayList color12;
	ArrayList color13;
	ArrayList color14;
	ArrayList color15;
	ArrayList color16;
	ArrayList color17;
	ArrayList color18;
	ArrayList color19;
	/// <summary>
	/// Readers unbox entries with an (int) cast, so added values must stay ints.
	/// </summary>
	public Dictionary<int,ArrayList> list;
	void Awake ()
	{	instance=this;
		initColor();
		list=initList();
	}
	

	private void initColor() {
		color1=new ArrayList();
		color2=new ArrayList();
		color3=new ArrayList();
		color4=new ArrayList();
		
		color6=new ArrayList();
		color7=new ArrayList();
		color8=new ArrayList();
		color9=new ArrayList();
		color10=new ArrayList();
		color11=new ArrayList();
		color12=new ArrayList();
		color13=new ArrayList();
		color14=new ArrayList();
		color15=new ArrayList();
		color16=new ArrayList();
		color17=new ArrayList();
		color18=new ArrayList();
		color19=new ArrayList();
		
		
		
		
		
		// Each triple is added in red, green, blue order, the order in which Cube reads indices 0,
		// 1 and 2.
		color1.Add(255);
		color1.Add(202);
		color1.Add(40);
		
		color2.Add(255);
		color2.Add(167);
		color2.Add(38);
		
		color3.Add(255);
		color3.Add(112);
		color3.Add(67);

		
		color4.Add(141);
		color4.Add(110);
		color4.Add(99);
		

		
		color6.Add(120);
		color6.Add(144);
		color6.Add(156);
		
		color7.Add(239);
		color7.Add(83);
		color7.Add(80);
		
		color8.Add(236);
		color8.Add(64);
		color8.Add(122);

		color9.Add(171);
		color9.Add(71);
		color9.Add(188);

		color10.Add(126);
		color10.Add(87);
		color10.Add(194);
		
		color11.Add(92);
		color11.Add(107);
		color11.Add(192);

		color12.Add(66);
		color12.Add(165);
		color12.Add(245);

		color13.Add(41);
		color13.Add(182);
		color13.Add(246);

		color14.Add(38);
		color14.Add(198);
		color14.Add(218);

		color15.Add(38);
		color15.Add(166);
		color15.Add(154);

		color16.Add(102);
		color16.Add(187);
		color16.Add(106);

		color17.Add(156);
		color17.Add(204);
		color17.Add(101);

		color18.Add(212);
		color18.Add(225);
		color18.Add(87);

		color19.Add(255);
		color19.Add(238);
		color19.Add(88);
	}
	

	private Dictionary<int, ArrayList> initList() {
		// Keys are not the field numbers: there is no color5, and color7 is placed at key 8, after
		// color10.
		Dictionary<int, ArrayList> l=new Dictionary<int, ArrayList>();
		l.Add(0,color1);
		l.Add(1,color2);
		l.Add(2,color3);
		
		l.Add(3,color4);
		l.Add(4,color6);

		l.Add(5,color8);
		l.Add(6,color9);
		l.Add(7,color10);

		l.Add(8,color7);

		l.Add(9,color11);
		l.Add(10,color12);
		l.Add(11,color13);
		l.Add(12,color14);
		l.Add(13,color15);
		l.Add(14,color16);	
		l.Add(15,color17);
		l.Add(16,color18);
		l.Add(17,color19);
		return l;
	}
}
