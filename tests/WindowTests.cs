/// <summary>
/// Drives start-up reference counting, the main-frame handlers, toolbar message filtering and
/// open-mode mapping on hand-built objects. Window handles are heap blocks whose +0 flag disables
/// the window and whose +12 flag asks for paint.
/// </summary>
public unsafe class WindowTests
{
	[Fact]
	public void AppStartUpKeepsTheHandlerAndCallbacksDropReferences()
	{
		byte* app = (byte*)Module1.@new(12u);
		Module1.byx((SimpleApp*)app);
		byte* handler = (byte*)*(int*)(app + 8);
		Assert.Equal(1, *(int*)(handler + 48));
		Assert.Equal(1, *(int*)handler);
		// cbc adds a reference, and bxy then drops it without freeing, since the count stays at 1.
		Module1.cbc((SimpleHandler*)(handler + 8));
		Assert.Equal(2, *(int*)handler);
		Assert.False(Module1.bxy((CefRefCount*)handler));
		Assert.True(Module1.cbf((SimpleHandler*)(handler + 8)));
		int* browser = (int*)Module1.@new(8u);
		*browser = 2;
		int* slot = (int*)Module1.@new(4u);
		*slot = (int)browser;
		Module1.cad(null, (fg*)slot);
		Assert.Equal(1, *browser);
	}

	[Fact]
	public void MainFrameStyleSizeActivationCloseOwnerEnablingAndPanes()
	{
		byte* cs = (byte*)Module1.@new(48u);
		Assert.Equal(1, Module1.civ(null, (tagCREATESTRUCTA*)cs));
		// 30375936 is 0x1CF0000, which is WS_OVERLAPPEDWINDOW together with WS_MAXIMIZE.
		Assert.Equal(30375936, *(int*)(cs + 32));
		byte* minMax = (byte*)Module1.@new(40u);
		Module1.ciy(null, (tagMINMAXINFO*)minMax);
		// ptMinTrackSize sits at +24 of MINMAXINFO, so the frame cannot shrink below 1024 by 768.
		Assert.Equal(1024, *(int*)(minMax + 24));
		Assert.Equal(768, *(int*)(minMax + 28));
		byte* viewWindow = (byte*)Module1.@new(16u);
		byte* view = (byte*)Module1.@new(96u);
		*(int*)(view + 32) = (int)viewWindow;
		byte* frame = (byte*)Module1.@new(512u);
		*(int*)(frame + 220) = (int)view;
		Module1.cit((CMainFrame*)frame, 0u, null, 0);
		Assert.Equal(0, *(int*)(viewWindow + 12));
		// State 0 leaves the view's window alone, while state 2 marks it for paint through the
		// active view at +220 and that view's window at +32.
		Module1.cit((CMainFrame*)frame, 2u, null, 0);
		Assert.Equal(1, *(int*)(viewWindow + 12));
		int* browser = (int*)Module1.@new(8u);
		*browser = 2;
		*(int*)(view + 84) = (int)browser;
		Module1.cja((CMainFrame*)frame);
		Assert.Equal(0, *(int*)(view + 84));
		Assert.Equal(1, *browser);
		byte* parentWindow = (byte*)Module1.@new(16u);
		*(int*)(parentWindow + 8) = (int)frame;
		*(int*)(viewWindow + 4) = (int)parentWindow;
		Assert.Equal((int)frame, (int)Module1.cjq((CWnd*)view));
		byte* ownerWindow = (byte*)Module1.@new(16u);
		*(int*)(ownerWindow + 8) = (int)cs;
		*(int*)(view + 92) = (int)ownerWindow;
		// An owner window at +92 takes precedence over the parent.
		Assert.Equal((int)cs, (int)Module1.cjq((CWnd*)view));
		Module1.bxt((CWnd*)view);
		Assert.Equal(1, *(int*)viewWindow);
		Module1.bxu((CWnd*)view);
		Assert.Equal(0, *(int*)viewWindow);
		Module1.cku((CPane*)frame, 1);
		Assert.Equal(1, Module1.ckt((CPane*)frame));
		Assert.Equal(0, Module1.ckw((CPane*)frame));
	}

	[Fact]
	public void ToolbarSwallowsDragsAndDoubleClicks()
	{
		int toolbar = (int)Module1.@new(3400u);
		int* message = (int*)Module1.@new(28u);
		int send(int value)
		{
			message[1] = value;
			return Module1.chl((CMyETToolbar*)toolbar, (tagMSG*)message);
		}
		// message[1] is the message id. A move after a left-button down (513) is swallowed, a move
		// after the button-up (514) is not, and a double click (515) is swallowed.
		Assert.Equal(0, send(513));
		Assert.Equal(1, send(512));
		Assert.Equal(0, send(514));
		Assert.Equal(0, send(512));
		Assert.Equal(1, send(515));
	}

	[Fact]
	public void OpenModesBecomeStreamFlags()
	{
		Assert.Equal(0, Module1.cgr(3));
		Assert.Equal(2, Module1.cgr(1));
		Assert.Equal(4, Module1.cgr(2));
		Assert.Equal(0x18, Module1.cgr(15));
	}
}
