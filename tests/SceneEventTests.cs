/*
 * Tests that build scenes of timed, animated and contact-driven components through the Play base
 * class, then advance time with Run or Host.Frame and check which objects are active, what was
 * logged and where transforms ended up. Each test builds its objects inside the Scene or Load
 * callback, and every assertion after it reads the resulting state through Find, Active and
 * Logged.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class SceneEventTests : Play
{
    [Fact]
    public void TimedObjectsActAtTheirTime()
    {
        Scene(() =>
        {
            var toggler = Add<ActivateDeactive>("Toggler");
            // Both flags are set so the one component shows Sign at 1 second and hides Barrier at
            // 2 seconds.
            toggler._b_Activate = toggler._b_DeActivate = true;
            toggler._f_ActivateAfter = 1;
            toggler._f_DeActivateAfter = 2;
            // The false argument to Obj starts Sign hidden, so seeing it active later shows the
            // timer acted.
            toggler.ActivaeObjects = new[] { Obj("Sign", null, false) };
            toggler.DeActivaeObjects = new[] { Obj("Barrier") };
            var auto = Add<AutoObject>("Auto");
            auto.Time = 1;
            // With Deactivate_This set, Auto itself is expected to be inactive after its 1 second,
            // while its Smoke object becomes active.
            auto.Active = auto.Deactivate_This = true;
            auto.Smoke = Obj("Smoke", null, false);
            var timed = Add<TimedEvent>("Timed");
            timed.waitTime = 1;
            timed.triggerEvent.AddListener(() => Debug.Log("timed"));
            Add<DestroyMeAfter>("Debris").DestroyAfter = 1;
            Add<Shoot_>("Shoot").Lights_Obj = Obj("Lights", null, false);
            Add<Lasers>("Lasers")._Laser = Obj("Laser");
            var particles = Add<ParticlesControllers>("Particles");
            particles.obj = Obj("Sparks", null, false);
            particles.animator = Add<Animator>("SparksAnimator");
            var fireworks = Add<FireWorks>("FireWorks");
            // FireWorks sits at y = 10, and the clone of Burst is expected at that same height.
            fireworks.objToInstantiate = Host.Prefab(Obj("Burst"));
            fireworks.transform.position = new Vector3(0, 10, 0);
            var wheel = Add<Rotate_Obj>("Wheel");
            wheel.rotateY = true;
            wheel.Rotate_Yvalue = 90;
            Add<OnEnableFunctions>("OnEnable").OnEnableEvents.AddListener(() => Debug.Log("enabled"));
            // Both objects share one component; only the Snow one is expected to stay active, as
            // asserted below.
            Add<ActivateDeactivateRainSnow>("Rain Mobile Heavy");
            Add<ActivateDeactivateRainSnow>("Snow Mobile Medium");
            var look = Add<LookAtCamera>("Billboard");
            look.CameraObj = Obj("Camera");
            // The camera sits at x = 10, and the assertion below expects the billboard's yaw to be
            // 90 degrees.
            look.CameraObj.transform.position = new Vector3(10, 0, 0);
            Add<ParticleIdenticalRotation>("Flame");
        });
        Assert.Equal(10, Find("Burst(Clone)").transform.position.y);
        Assert.True(Logged("enabled"));
        Assert.True(Active("Snow Mobile Medium") && !Active("Rain Mobile Heavy"));
        Assert.Equal(90, Find("Billboard").transform.eulerAngles.y, 2);
        // Flame is turned to 45 degrees by hand, and one frame later it is expected back at 0.
        Find("Flame").transform.eulerAngles = new Vector3(0, 45, 0);
        Host.Frame();
        Assert.Equal(0, Find("Flame").transform.eulerAngles.y, 2);

        // 1.05 seconds lets every timer set to 1 second fire, with a small margin.
        Run(1.05f);
        Assert.True(Active("Sign") && Active("Smoke") && Active("Barrier"));
        Assert.False(Active("Auto") || Active("Debris"));
        Assert.True(Logged("timed"));
        // Elapsed time is now 1.55 seconds.
        Run(0.5f);
        Assert.True(Active("Lights"));
        // At 2.05 seconds the 2-second deactivation has passed.
        Run(0.5f);
        Assert.False(Active("Barrier"));
        // At 3.55 seconds Lights and Laser are both expected to be off.
        Run(1.5f);
        Assert.False(Active("Lights") || Active("Laser"));
        // At 7.05 seconds Sparks is expected to be on, with its animator at speed 1.
        Run(3.5f);
        Assert.True(Active("Sparks"));
        Assert.Equal(1, Find<Animator>("SparksAnimator").speed);
        Assert.Equal(90, Find("Wheel").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TouchedObjectsReactOnlyToListedTags()
    {
        // Load builds on scene index 1, which supplies PlayerCar and Btn_ReSpawn.
        Load(1, () =>
        {
            var menuTrigger = Add<MenuTrigger>("MenuTrigger");
            menuTrigger.tagsToDetect.Add("Player");
            menuTrigger.destroyObj = true;
            menuTrigger.TriggerEnterEvent.AddListener(() => Debug.Log("menu trigger"));
            Add<TriggerSystem>("_Trigger").tagsToDetect.Add("Player");
            var wall = Add<OnCollisionSystem>("Wall");
            wall.tagsToDetect.Add("Player");
            wall.TriggerEnterEvent.AddListener(() => Debug.Log("wall"));
            Add<OnCollision>("Door").Prompt = Obj("Prompt", null, false);
            Add<CarTrigger>("Gate").TriggerEnterEvent.AddListener(() => Debug.Log("gate"));
            Add<OtherColliderGameobjectName>("Probe");
            // Box gets a tag that no component lists, so touching it is expected to do nothing.
            Obj("Box").tag = "Box";
        });
        // PlayerCar is looked up only after 0.6 seconds have run.
        Run(0.6f);
        GameObject car = Find("PlayerCar");
        // Gate lists no tags and Box is not listed on Wall, so neither contact should log.
        Host.Contact(Find("Gate"), "OnTriggerEnter", car);
        Host.Contact(Find("Wall"), "OnCollisionEnter", Find("Box"));
        Assert.False(Logged("gate") || Logged("wall"));
        Host.Contact(Find("_Trigger"), "OnTriggerEnter", car);
        Assert.True(Active("Btn_ReSpawn"));
        Host.Contact(Find("Door"), "OnCollisionEnter", car);
        Assert.True(Active("Prompt"));
        Host.Contact(Find("Probe"), "OnCollisionEnter", car);
        Assert.True(Logged("Trigger : PlayerCar"));
        // The same wall contact that logs "wall" is expected to hide Btn_ReSpawn, which _Trigger
        // showed earlier.
        Host.Contact(Find("Wall"), "OnCollisionEnter", car);
        Assert.True(Logged("wall"));
        Assert.False(Active("Btn_ReSpawn"));
        // With destroyObj set, the car is expected to be gone after one frame.
        Host.Contact(Find("MenuTrigger"), "OnTriggerEnter", car);
        Host.Frame();
        Assert.True(Logged("menu trigger"));
        Assert.False(Active("PlayerCar"));
    }
}
